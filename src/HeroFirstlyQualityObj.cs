/*
 * Data row filled by HeroFirstlyQualityObj_c.Init. It holds four ints, a name string and twenty
 * numbered attribute strings, and Build is empty.
 */
using UnityEngine;

public class HeroFirstlyQualityObj : CsvBase
{
	public int firstly_lv_num;

	public int firstly_quality_reward;

	public int gold_quality_reward;

	public int diamonds_quality_reward;

	public string firstly_quality_name;

	/// <summary>
	/// The twenty attribute values are separate string fields rather than an array. Each one needs
	/// its own read in Init, so adding a twenty-first means a new field and a new read in the right
	/// place.
	/// </summary>
	public string firstly_quality_attribute1;

	public string firstly_quality_attribute2;

	public string firstly_quality_attribute3;

	public string firstly_quality_attribute4;

	public string firstly_quality_attribute5;

	public string firstly_quality_attribute6;

	public string firstly_quality_attribute7;

	public string firstly_quality_attribute8;

	public string firstly_quality_attribute9;

	public string firstly_quality_attribute10;

	public string firstly_quality_attribute11;

	public string firstly_quality_attribute12;

	public string firstly_quality_attribute13;

	public string firstly_quality_attribute14;

	public string firstly_quality_attribute15;

	public string firstly_quality_attribute16;

	public string firstly_quality_attribute17;

	public string firstly_quality_attribute18;

	public string firstly_quality_attribute19;

	public string firstly_quality_attribute20;

	public override void Build()
	{
	}
}
