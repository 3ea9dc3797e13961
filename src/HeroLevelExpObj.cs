/*
 * Row of one bool and six ints, filled by HeroLevelExpObj_c.Init. Build is empty.
 */
using UnityEngine;

public class HeroLevelExpObj : CsvBase
{
	public int hero_aptitude;

	public int level;

	public bool lv_max;

	public int exp_now;

	public int exp_all;

	public int skill_point_value;

	public int reborn_cost;

	public override void Build()
	{
	}
}
