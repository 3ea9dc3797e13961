/*
 * Deserializes one HeroFirstlyTeamObj row. It reads is_clone as one byte, three Int32 values
 * including ID, three counted int arrays and three strings, each group in name order, then calls
 * Fix.
 */
using System.IO;
using UnityEngine;

public class HeroFirstlyTeamObj_c
{
	public static void Init(HeroFirstlyTeamObj _csv, BinaryReader _br)
	{
		_csv.is_clone = _br.ReadBoolean();
		_csv.firstly = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.relation = _br.ReadInt32();
		// hero_id, item_id and pos are read as separate counted arrays, so nothing here forces
		// their lengths to match.
		int heroIdCount = _br.ReadInt32();
		_csv.hero_id = new int[heroIdCount];
		for (int i = 0; i < heroIdCount; i++)
		{
			_csv.hero_id[i] = _br.ReadInt32();
		}
		int itemIdCount = _br.ReadInt32();
		_csv.item_id = new int[itemIdCount];
		for (int i = 0; i < itemIdCount; i++)
		{
			_csv.item_id[i] = _br.ReadInt32();
		}
		int posCount = _br.ReadInt32();
		_csv.pos = new int[posCount];
		for (int i = 0; i < posCount; i++)
		{
			_csv.pos[i] = _br.ReadInt32();
		}
		// firstly_team_pic, name and name_mylook are read in name order, after every numeric
		// value.
		_csv.firstly_team_pic = _br.ReadString();
		_csv.name = _br.ReadString();
		_csv.name_mylook = _br.ReadString();
		_csv.Fix();
	}
}
