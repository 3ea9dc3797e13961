/*
 * Reads lv_max as one byte, then exp_all, exp_now and ID as Int32 values in name order, and then
 * calls Fix.
 */
using System.IO;
using UnityEngine;

public class HeroFateLevelExpObj_c
{
	public static void Init(HeroFateLevelExpObj _csv, BinaryReader _br)
	{
		_csv.lv_max = _br.ReadBoolean();
		_csv.exp_all = _br.ReadInt32();
		_csv.exp_now = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.Fix();
	}
}
