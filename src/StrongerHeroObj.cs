/*
 * Holds one row of text fields, an icon, a type and a rank_id; Init reads ID, rank_id and type as
 * Int32, then seven strings in alphabetical name order, desc through tips, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StrongerHeroObj : CsvBase {

		public	int	type;
		public	string	name_me;
		public	string	name;
		public	string	desc;
		public	string	lack_desc;
		public	string	icon;
		public	int	rank_id;
		public	string	tips;
		public	string	say;

	public StrongerHeroObj() {
	}

	public override void Build() {
	}
}
public class StrongerHeroObj_c {
	
	public StrongerHeroObj_c() {}
	
	public static void Init(StrongerHeroObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.rank_id = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			_csv.desc = _br.ReadString();
			_csv.icon = _br.ReadString();
			_csv.lack_desc = _br.ReadString();
			_csv.name = _br.ReadString();
			_csv.name_me = _br.ReadString();
			_csv.say = _br.ReadString();
			_csv.tips = _br.ReadString();
			
		_csv.Fix();
	}
}
