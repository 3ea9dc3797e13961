/*
 * Holds one row with an ID plus beizhu and desc strings; Init reads them in that order and calls
 * Fix.
 */
using System.IO;
using UnityEngine;

public class SocietyUnclockObj : CsvBase {

		public	string	desc;
		public	string	beizhu;
		
	public SocietyUnclockObj() {
	}

	public override void Build() {
	}
}
public class SocietyUnclockObj_c {
	
	public SocietyUnclockObj_c() {}
	
	public static void Init(SocietyUnclockObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.beizhu = _br.ReadString();
			_csv.desc = _br.ReadString();
			
		_csv.Fix();
	}
}
