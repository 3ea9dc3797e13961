/*
 * Data row filled by HeroFateObj_c.Init. For rows whose active is 2, Build adds the row's ID to
 * StaticConfig.AllEquipFate under the key collect_target[0], creating the list on first use.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroFateObj : CsvBase
{
	public string mylook;

	public string fate_name;

	public string fate_zijikan;

	public string desc;

	public string desc_mylook;

	public int fate_result_type;

	public string fate_result_type_test;

	public float fate_result;

	public int active;

	public int[] collect_target;

	public float fatevalue;

	public float fatevalue_k;

	public float fatevalue_b;

	public int open_skill;

	public override void Build()
	{
		if (this.active == 2)
		{
			// collect_target needs at least one element here. Extra elements only cause the error
			// log, and just the first is used as the key.
			if (this.collect_target.Length > 1)
			{
				SuperDebug.LogError("解锁一个宿命需要觉醒两件装备？？ ID:" + this.ID);
			}
			if (!StaticConfig.AllEquipFate.ContainsKey(this.collect_target[0]))
			{
				StaticConfig.AllEquipFate.Add(this.collect_target[0], new List<int>());
			}
			StaticConfig.AllEquipFate[this.collect_target[0]].Add(this.ID);
		}
	}
}
