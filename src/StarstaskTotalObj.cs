/*
 * Holds one row with an ID and a task_group list of Int32 values; Init reads the ID, an Int32
 * count and that many Int32 values, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstaskTotalObj : CsvBase {

		public	int[]	task_group;
		
	public StarstaskTotalObj() {
	}

	public override void Build() {
	}
}
public class StarstaskTotalObj_c {
	
	public StarstaskTotalObj_c() {}
	
	public static void Init(StarstaskTotalObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			int task_group_1_i = _br.ReadInt32();
			_csv.task_group = new int[task_group_1_i];
			for(int i = 0; i < task_group_1_i; i++)
			{
				_csv.task_group[i] = _br.ReadInt32();
			}
			
		_csv.Fix();
	}
}
