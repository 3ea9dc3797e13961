/*
 * Holds one row with an ID and a cost string list; Init reads the ID, then an Int32 count followed
 * by that many strings, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class SocietyRecruitCostObj : CsvBase {

		public	string[]	cost;
		
	public SocietyRecruitCostObj() {
	}

	public override void Build() {
	}
}
public class SocietyRecruitCostObj_c {
	
	public SocietyRecruitCostObj_c() {}
	
	public static void Init(SocietyRecruitCostObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			int cost_1_i = _br.ReadInt32();
			_csv.cost = new string[cost_1_i];
			for(int i = 0; i < cost_1_i; i++)
			{
				_csv.cost[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
