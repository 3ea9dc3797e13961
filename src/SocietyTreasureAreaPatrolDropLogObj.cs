/*
 * Holds one row with an ID and a type_log string; Init reads the Int32 ID, then the string, then
 * calls Fix, and Build does nothing.
 */
using System.IO;
using UnityEngine;

public class SocietyTreasureAreaPatrolDropLogObj : CsvBase {

		public	string	type_log;
		
	public SocietyTreasureAreaPatrolDropLogObj() {
	}

	public override void Build() {
	}
}
public class SocietyTreasureAreaPatrolDropLogObj_c {
	
	public SocietyTreasureAreaPatrolDropLogObj_c() {}
	
	public static void Init(SocietyTreasureAreaPatrolDropLogObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.type_log = _br.ReadString();
			
		_csv.Fix();
	}
}
