/*
 * Row with one string array, speak_test, filled by HeroFirstlySpeakObj_c.Init.
 */
using UnityEngine;

public class HeroFirstlySpeakObj : CsvBase
{
	public string[] speak_test;

	public override void Build()
	{
	}
}
