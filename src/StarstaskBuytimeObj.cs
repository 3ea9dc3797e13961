/*
 * Holds one row with an ID and a consume string list; Init reads the ID, an Int32 count and that
 * many strings, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstaskBuytimeObj : CsvBase {

		public	string[]	consume;
		
	public StarstaskBuytimeObj() {
	}

	public override void Build() {
	}
}
public class StarstaskBuytimeObj_c {
	
	public StarstaskBuytimeObj_c() {}
	
	public static void Init(StarstaskBuytimeObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			int consume_1_i = _br.ReadInt32();
			_csv.consume = new string[consume_1_i];
			for(int i = 0; i < consume_1_i; i++)
			{
				_csv.consume[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
