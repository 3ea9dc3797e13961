/*
 * Holds one row of filter and text; Init reads filter before ID, then text, and calls Fix; Build
 * does nothing.
 */
using System.IO;
using UnityEngine;

public class StarstoneFilterObj : CsvBase {

		public	int	filter;
		public	string	text;
		
	public StarstoneFilterObj() {
	}

	public override void Build() {
	}
}
public class StarstoneFilterObj_c {
	
	public StarstoneFilterObj_c() {}
	
	public static void Init(StarstoneFilterObj _csv, System.IO.BinaryReader _br)
	{
			_csv.filter = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.text = _br.ReadString();
			
		_csv.Fix();
	}
}
