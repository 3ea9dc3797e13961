/*
 * Holds one row of name, type, attribute_type, star, exp, item_id, shape_type and star_ratio; Init
 * reads seven Int32 fields from attribute_type through type, then star_ratio as a float and name
 * as a string, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneObj : CsvBase {

		public	string	name;
		public	int	type;
		public	int	attribute_type;
		public	int	star;
		public	int	exp;
		public	int	item_id;
		public	int	shape_type;
		public	float	star_ratio;

	public StarstoneObj() {
	}

	public override void Build() {
	}
}
public class StarstoneObj_c {
	
	public StarstoneObj_c() {}
	
	public static void Init(StarstoneObj _csv, System.IO.BinaryReader _br)
	{
			_csv.attribute_type = _br.ReadInt32();
			_csv.exp = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.item_id = _br.ReadInt32();
			_csv.shape_type = _br.ReadInt32();
			_csv.star = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			_csv.star_ratio = _br.ReadSingle();
			_csv.name = _br.ReadString();
			
		_csv.Fix();
	}
}
