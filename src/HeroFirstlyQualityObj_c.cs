/*
 * Deserializes one HeroFirstlyQualityObj row from a BinaryReader. It reads five Int32 values in
 * name order, then twenty-one strings, then calls Fix. The stream has no tags, so every string's
 * field is fixed only by its position among the reads.
 */
using System.IO;
using UnityEngine;

public class HeroFirstlyQualityObj_c
{
	public static void Init(HeroFirstlyQualityObj _csv, BinaryReader _br)
	{
		_csv.diamonds_quality_reward = _br.ReadInt32();
		_csv.firstly_lv_num = _br.ReadInt32();
		_csv.firstly_quality_reward = _br.ReadInt32();
		_csv.gold_quality_reward = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		// The attribute strings come in text order, not numeric order: attribute1, then 10 through
		// 19, then 2, then 20, then 3 through 9. Reading them as 1 to 20 would put most values
		// into the wrong fields.
		_csv.firstly_quality_attribute1 = _br.ReadString();
		_csv.firstly_quality_attribute10 = _br.ReadString();
		_csv.firstly_quality_attribute11 = _br.ReadString();
		_csv.firstly_quality_attribute12 = _br.ReadString();
		_csv.firstly_quality_attribute13 = _br.ReadString();
		_csv.firstly_quality_attribute14 = _br.ReadString();
		_csv.firstly_quality_attribute15 = _br.ReadString();
		_csv.firstly_quality_attribute16 = _br.ReadString();
		_csv.firstly_quality_attribute17 = _br.ReadString();
		_csv.firstly_quality_attribute18 = _br.ReadString();
		_csv.firstly_quality_attribute19 = _br.ReadString();
		_csv.firstly_quality_attribute2 = _br.ReadString();
		_csv.firstly_quality_attribute20 = _br.ReadString();
		_csv.firstly_quality_attribute3 = _br.ReadString();
		_csv.firstly_quality_attribute4 = _br.ReadString();
		_csv.firstly_quality_attribute5 = _br.ReadString();
		_csv.firstly_quality_attribute6 = _br.ReadString();
		_csv.firstly_quality_attribute7 = _br.ReadString();
		_csv.firstly_quality_attribute8 = _br.ReadString();
		_csv.firstly_quality_attribute9 = _br.ReadString();
		// firstly_quality_name sorts after every attribute field, so it is the last string read
		// before Fix.
		_csv.firstly_quality_name = _br.ReadString();
		_csv.Fix();
	}
}
