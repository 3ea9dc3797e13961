/*
 * Holds one row mapping a level and attribute_type to a float value; Init reads attribute_type, ID
 * and level as Int32, then value as a float, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneValueBonusObj : CsvBase {

		public	int	level;
		public	int	attribute_type;
		public	float	value;
		
	public StarstoneValueBonusObj() {
	}

	public override void Build() {
	}
}
public class StarstoneValueBonusObj_c {
	
	public StarstoneValueBonusObj_c() {}
	
	public static void Init(StarstoneValueBonusObj _csv, System.IO.BinaryReader _br)
	{
			_csv.attribute_type = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.level = _br.ReadInt32();
			_csv.value = _br.ReadSingle();
			
		_csv.Fix();
	}
}
