/*
 * Holds one row of lv, star, exp, damage, gold and an item list; Init reads six Int32 fields in
 * alphabetical name order, damage first, then item as a counted Int32 list, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneExpObj : CsvBase {

		public	int	lv;
		public	int	star;
		public	int	exp;
		public	int	damage;
		public	int	gold;
		public	int[]	item;

	public StarstoneExpObj() {
	}

	public override void Build() {
	}
}
public class StarstoneExpObj_c {
	
	public StarstoneExpObj_c() {}
	
	public static void Init(StarstoneExpObj _csv, System.IO.BinaryReader _br)
	{
			_csv.damage = _br.ReadInt32();
			_csv.exp = _br.ReadInt32();
			_csv.gold = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.lv = _br.ReadInt32();
			_csv.star = _br.ReadInt32();
			int item_1_i = _br.ReadInt32();
			_csv.item = new int[item_1_i];
			for(int i = 0; i < item_1_i; i++)
			{
				_csv.item[i] = _br.ReadInt32();
			}
			
		_csv.Fix();
	}
}
