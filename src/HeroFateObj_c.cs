/*
 * Deserializes one HeroFateObj row from a BinaryReader. It reads four Int32 values, collect_target
 * as a count plus ints, four floats and six strings, each group in name order, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class HeroFateObj_c
{
	public static void Init(HeroFateObj _csv, BinaryReader _br)
	{
		_csv.active = _br.ReadInt32();
		_csv.fate_result_type = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.open_skill = _br.ReadInt32();
		// HeroFateObj.Build reads collect_target[0] when active is 2, so this array must be filled
		// before Build runs.
		int collectTargetCount = _br.ReadInt32();
		_csv.collect_target = new int[collectTargetCount];
		for (int i = 0; i < collectTargetCount; i++)
		{
			_csv.collect_target[i] = _br.ReadInt32();
		}
		_csv.fate_result = _br.ReadSingle();
		_csv.fatevalue = _br.ReadSingle();
		_csv.fatevalue_b = _br.ReadSingle();
		_csv.fatevalue_k = _br.ReadSingle();
		_csv.desc = _br.ReadString();
		_csv.desc_mylook = _br.ReadString();
		_csv.fate_name = _br.ReadString();
		_csv.fate_result_type_test = _br.ReadString();
		_csv.fate_zijikan = _br.ReadString();
		_csv.mylook = _br.ReadString();
		_csv.Fix();
	}
}
