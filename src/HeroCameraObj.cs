/*
 * Data row filled by HeroCameraObj_c.Init. It holds one string, one int, two string arrays and
 * eight float arrays, and its Build override does nothing.
 */
using UnityEngine;

public class HeroCameraObj : CsvBase
{
	public string my_look;

	public string[] focus_camera_list;

	public int out_camera_start;

	public string[] out_camera_list;

	public float[] hero_detail_station;

	public float[] hero_rebirth;

	public float[] hero_developed_station;

	public float[] hero_clone_station;

	public float[] hero_sociaty_treasure;

	public float[] HeroEquip_Pointlight_01;

	public float[] HeroEquip_Pointlight_02;

	public float[] HeroEquip_Pointlight_03;

	public override void Build()
	{
	}
}
