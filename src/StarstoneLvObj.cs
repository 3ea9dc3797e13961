/*
 * Holds one row with an ID and a single float, data; Init reads the Int32 ID, then the 4-byte
 * float, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneLvObj : CsvBase {

		public	float	data;
		
	public StarstoneLvObj() {
	}

	public override void Build() {
	}
}
public class StarstoneLvObj_c {
	
	public StarstoneLvObj_c() {}
	
	public static void Init(StarstoneLvObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.data = _br.ReadSingle();
			
		_csv.Fix();
	}
}
