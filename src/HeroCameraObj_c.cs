/*
 * Deserializes one HeroCameraObj row from a BinaryReader: ID and out_camera_start, then eight
 * float arrays, the my_look string and two string arrays. Values are grouped by type and ordered
 * by field name ignoring case. The reader keeps no other state, and Fix runs once all fields are
 * set.
 */
using System.IO;
using UnityEngine;

public class HeroCameraObj_c
{
	public static void Init(HeroCameraObj _csv, BinaryReader _br)
	{
		_csv.ID = _br.ReadInt32();
		_csv.out_camera_start = _br.ReadInt32();
		// The float arrays are ordered by name ignoring case, so hero_clone_station comes first
		// and the HeroEquip_Pointlight arrays come last. Each array is an Int32 count followed by
		// that many 4-byte floats, and a count of 0 gives an empty array.
		int cloneStationCount = _br.ReadInt32();
		_csv.hero_clone_station = new float[cloneStationCount];
		for (int i = 0; i < cloneStationCount; i++)
		{
			_csv.hero_clone_station[i] = _br.ReadSingle();
		}
		int detailStationCount = _br.ReadInt32();
		_csv.hero_detail_station = new float[detailStationCount];
		for (int i = 0; i < detailStationCount; i++)
		{
			_csv.hero_detail_station[i] = _br.ReadSingle();
		}
		int developedStationCount = _br.ReadInt32();
		_csv.hero_developed_station = new float[developedStationCount];
		for (int i = 0; i < developedStationCount; i++)
		{
			_csv.hero_developed_station[i] = _br.ReadSingle();
		}
		int rebirthCount = _br.ReadInt32();
		_csv.hero_rebirth = new float[rebirthCount];
		for (int i = 0; i < rebirthCount; i++)
		{
			_csv.hero_rebirth[i] = _br.ReadSingle();
		}
		int sociatyTreasureCount = _br.ReadInt32();
		_csv.hero_sociaty_treasure = new float[sociatyTreasureCount];
		for (int i = 0; i < sociatyTreasureCount; i++)
		{
			_csv.hero_sociaty_treasure[i] = _br.ReadSingle();
		}
		int pointlight1Count = _br.ReadInt32();
		_csv.HeroEquip_Pointlight_01 = new float[pointlight1Count];
		for (int i = 0; i < pointlight1Count; i++)
		{
			_csv.HeroEquip_Pointlight_01[i] = _br.ReadSingle();
		}
		int pointlight2Count = _br.ReadInt32();
		_csv.HeroEquip_Pointlight_02 = new float[pointlight2Count];
		for (int i = 0; i < pointlight2Count; i++)
		{
			_csv.HeroEquip_Pointlight_02[i] = _br.ReadSingle();
		}
		int pointlight3Count = _br.ReadInt32();
		_csv.HeroEquip_Pointlight_03 = new float[pointlight3Count];
		for (int i = 0; i < pointlight3Count; i++)
		{
			_csv.HeroEquip_Pointlight_03[i] = _br.ReadSingle();
		}
		// my_look is the only plain string, so it precedes both string arrays.
		_csv.my_look = _br.ReadString();
		int focusCameraCount = _br.ReadInt32();
		_csv.focus_camera_list = new string[focusCameraCount];
		for (int i = 0; i < focusCameraCount; i++)
		{
			_csv.focus_camera_list[i] = _br.ReadString();
		}
		// out_camera_list is read independently of out_camera_start; nothing here checks that the
		// int falls within the list's length.
		int outCameraCount = _br.ReadInt32();
		_csv.out_camera_list = new string[outCameraCount];
		for (int i = 0; i < outCameraCount; i++)
		{
			_csv.out_camera_list[i] = _br.ReadString();
		}
		// Fix runs after the last string array is read.
		_csv.Fix();
	}
}
