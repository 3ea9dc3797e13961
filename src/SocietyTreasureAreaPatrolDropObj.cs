/*
 * Holds one drop row; Init reads drop_type before ID, then drop_name_mylook, then drop_item as an
 * Int32 count followed by that many strings, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class SocietyTreasureAreaPatrolDropObj : CsvBase {

		public	string	drop_name_mylook;
		public	int	drop_type;
		public	string[]	drop_item;
		
	public SocietyTreasureAreaPatrolDropObj() {
	}

	public override void Build() {
	}
}
public class SocietyTreasureAreaPatrolDropObj_c {
	
	public SocietyTreasureAreaPatrolDropObj_c() {}
	
	public static void Init(SocietyTreasureAreaPatrolDropObj _csv, System.IO.BinaryReader _br)
	{
			_csv.drop_type = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.drop_name_mylook = _br.ReadString();
			// A zero count leaves drop_item as an empty array rather than null.
			int drop_item_1_i = _br.ReadInt32();
			_csv.drop_item = new string[drop_item_1_i];
			for(int i = 0; i < drop_item_1_i; i++)
			{
				_csv.drop_item[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
