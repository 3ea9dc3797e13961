/*
 * Row of one bool and two ints, filled by HeroFateLevelExpObj_c.Init.
 */
using UnityEngine;

public class HeroFateLevelExpObj : CsvBase
{
	public bool lv_max;

	public int exp_now;

	public int exp_all;

	public override void Build()
	{
	}
}
