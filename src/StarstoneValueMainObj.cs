/*
 * Holds one row mapping level and attribute_type to a float value, with the same stream layout as
 * StarstoneValueBonusObj: attribute_type, ID, level, then value, followed by Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneValueMainObj : CsvBase {

		public	int	level;
		public	int	attribute_type;
		public	float	value;
		
	public StarstoneValueMainObj() {
	}

	public override void Build() {
	}
}
public class StarstoneValueMainObj_c {
	
	public StarstoneValueMainObj_c() {}
	
	public static void Init(StarstoneValueMainObj _csv, System.IO.BinaryReader _br)
	{
			_csv.attribute_type = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.level = _br.ReadInt32();
			_csv.value = _br.ReadSingle();
			
		_csv.Fix();
	}
}
