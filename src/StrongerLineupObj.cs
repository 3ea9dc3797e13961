/*
 * Holds one row with name, desc and a hero list of Int32 values; Init reads ID, then hero as a
 * count followed by that many Int32 values, then desc and name, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StrongerLineupObj : CsvBase {

		public	string	name;
		public	string	desc;
		public	int[]	hero;

	public StrongerLineupObj() {
	}

	public override void Build() {
	}
}
public class StrongerLineupObj_c {
	
	public StrongerLineupObj_c() {}
	
	public static void Init(StrongerLineupObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			int hero_1_i = _br.ReadInt32();
			_csv.hero = new int[hero_1_i];
			for(int i = 0; i < hero_1_i; i++)
			{
				_csv.hero[i] = _br.ReadInt32();
			}
			
			_csv.desc = _br.ReadString();
			_csv.name = _br.ReadString();
			
		_csv.Fix();
	}
}
