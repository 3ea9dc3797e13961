/*
 * Holds one row of type, star, pr and star_ratio; Init reads ID, pr, star and type as Int32, then
 * star_ratio as a float, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneBObj : CsvBase {

		public	int	type;
		public	int	star;
		public	int	pr;
		public	float	star_ratio;
		
	public StarstoneBObj() {
	}

	public override void Build() {
	}
}
public class StarstoneBObj_c {
	
	public StarstoneBObj_c() {}
	
	public static void Init(StarstoneBObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.pr = _br.ReadInt32();
			_csv.star = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			_csv.star_ratio = _br.ReadSingle();
			
		_csv.Fix();
	}
}
