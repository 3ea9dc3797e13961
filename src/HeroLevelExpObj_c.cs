/*
 * Reads lv_max as one byte, then seven Int32 fields in name order, with ID between hero_aptitude
 * and level, and then calls Fix.
 */
using System.IO;
using UnityEngine;

public class HeroLevelExpObj_c
{
	public static void Init(HeroLevelExpObj _csv, BinaryReader _br)
	{
		_csv.lv_max = _br.ReadBoolean();
		_csv.exp_all = _br.ReadInt32();
		_csv.exp_now = _br.ReadInt32();
		_csv.hero_aptitude = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.level = _br.ReadInt32();
		_csv.reborn_cost = _br.ReadInt32();
		_csv.skill_point_value = _br.ReadInt32();
		_csv.Fix();
	}
}
