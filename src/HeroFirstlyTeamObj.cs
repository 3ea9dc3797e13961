/*
 * Row with one bool, two ints, three strings and three int arrays, filled by
 * HeroFirstlyTeamObj_c.Init.
 */
using UnityEngine;

public class HeroFirstlyTeamObj : CsvBase
{
	public bool is_clone;

	public int relation;

	public string name_mylook;

	public string name;

	public string firstly_team_pic;

	public int[] hero_id;

	public int[] pos;

	public int firstly;

	public int[] item_id;

	public override void Build()
	{
	}
}
