/*
 * Holds one row with type, lv_limit and a pr_group string list; Init reads ID, lv_limit, type,
 * then the counted list, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstaskRefreshObj : CsvBase {

		public	int	type;
		public	int	lv_limit;
		public	string[]	pr_group;

	public StarstaskRefreshObj() {
	}

	public override void Build() {
	}
}
public class StarstaskRefreshObj_c {
	
	public StarstaskRefreshObj_c() {}
	
	public static void Init(StarstaskRefreshObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.lv_limit = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			// A zero count gives an empty pr_group array.
			int pr_group_1_i = _br.ReadInt32();
			_csv.pr_group = new string[pr_group_1_i];
			for(int i = 0; i < pr_group_1_i; i++)
			{
				_csv.pr_group[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
