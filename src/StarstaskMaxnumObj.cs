/*
 * Holds one row pairing lv_limit with task_max; Init reads ID, lv_limit and task_max as Int32 in
 * that order, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstaskMaxnumObj : CsvBase {

		public	int	lv_limit;
		public	int	task_max;
		
	public StarstaskMaxnumObj() {
	}

	public override void Build() {
	}
}
public class StarstaskMaxnumObj_c {
	
	public StarstaskMaxnumObj_c() {}
	
	public static void Init(StarstaskMaxnumObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.lv_limit = _br.ReadInt32();
			_csv.task_max = _br.ReadInt32();
			
		_csv.Fix();
	}
}
