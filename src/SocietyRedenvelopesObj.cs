/*
 * Holds one row and, in Build, appends it to a shared list in StaticConfig.DictRedPacketAllType
 * keyed by its type, so rows can be looked up by type.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SocietyRedenvelopesObj : CsvBase {

		public	int	type;
		public	int	vip_level;
		public	string[]	cost;
		public	int	count;
		public	string[]	quota;
		public	string[]	reward;

	public SocietyRedenvelopesObj() {
	}

	public override void Build() {
		// Creates the list on the first row of a type; e.g. rows of type 1, 1, 2 leave key 1 with
		// two rows and key 2 with one, in call order.
		if(!StaticConfig.DictRedPacketAllType.ContainsKey (type))
		{
			List<SocietyRedenvelopesObj> mList = new List<SocietyRedenvelopesObj>();
			StaticConfig.DictRedPacketAllType.Add(type,mList);
		}
		StaticConfig.DictRedPacketAllType [type].Add(this);
	}
}
public class SocietyRedenvelopesObj_c {
	
	public SocietyRedenvelopesObj_c() {}
	
	public static void Init(SocietyRedenvelopesObj _csv, System.IO.BinaryReader _br)
	{
			// Reads count before ID, then three length-prefixed lists: cost, quota, reward.
			_csv.count = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			_csv.vip_level = _br.ReadInt32();
			int cost_1_i = _br.ReadInt32();
			_csv.cost = new string[cost_1_i];
			for(int i = 0; i < cost_1_i; i++)
			{
				_csv.cost[i] = _br.ReadString();
			}
			
			int quota_2_i = _br.ReadInt32();
			_csv.quota = new string[quota_2_i];
			for(int i = 0; i < quota_2_i; i++)
			{
				_csv.quota[i] = _br.ReadString();
			}
			
			int reward_2_i = _br.ReadInt32();
			_csv.reward = new string[reward_2_i];
			for(int i = 0; i < reward_2_i; i++)
			{
				_csv.reward[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
