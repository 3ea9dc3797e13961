/*
 * Holds one row with an ID and a type_consume string list; Init reads the ID, then an Int32 count,
 * then that many strings, and calls Fix; Build does nothing.
 */
using System.IO;
using UnityEngine;

public class StarstaskRefreshConsumeObj : CsvBase {

		public	string[]	type_consume;
		
	public StarstaskRefreshConsumeObj() {
	}

	public override void Build() {
	}
}
public class StarstaskRefreshConsumeObj_c {
	
	public StarstaskRefreshConsumeObj_c() {}
	
	public static void Init(StarstaskRefreshConsumeObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			int type_consume_1_i = _br.ReadInt32();
			_csv.type_consume = new string[type_consume_1_i];
			for(int i = 0; i < type_consume_1_i; i++)
			{
				_csv.type_consume[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
