/*
 * Holds one row of batch_type, num and text; Init reads batch_type before ID, then num as Int32,
 * then text as a string, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneBatchObj : CsvBase {

		public	int	batch_type;
		public	int	num;
		public	string	text;
		
	public StarstoneBatchObj() {
	}

	public override void Build() {
	}
}
public class StarstoneBatchObj_c {
	
	public StarstoneBatchObj_c() {}
	
	public static void Init(StarstoneBatchObj _csv, System.IO.BinaryReader _br)
	{
			_csv.batch_type = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.num = _br.ReadInt32();
			_csv.text = _br.ReadString();
			
		_csv.Fix();
	}
}
