/*
 * Holds one row with type, system_id, a limit_type list and a condition string; Init reads ID,
 * system_id and type as Int32, then limit_type as a counted Int32 list, then condition, and calls
 * Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneSeatObj : CsvBase {

		public	int	type;
		public	string	condition;
		public	int[]	limit_type;
		public	int	system_id;
		
	public StarstoneSeatObj() {
	}

	public override void Build() {
	}
}
public class StarstoneSeatObj_c {
	
	public StarstoneSeatObj_c() {}
	
	public static void Init(StarstoneSeatObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.system_id = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			int limit_type_1_i = _br.ReadInt32();
			_csv.limit_type = new int[limit_type_1_i];
			for(int i = 0; i < limit_type_1_i; i++)
			{
				_csv.limit_type[i] = _br.ReadInt32();
			}
			
			_csv.condition = _br.ReadString();
			
		_csv.Fix();
	}
}
