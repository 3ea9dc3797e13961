/*
 * Holds one row with a condition list, txt, attribute_type, attribute_data and max_lv; Init reads
 * attribute_data, attribute_type, ID and max_lv as Int32, then condition as a counted Int32 list,
 * then txt, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstoneFataObj : CsvBase {

		public	int[]	condition;
		public	string	txt;
		public	int	attribute_type;
		public	int	attribute_data;
		public	int	max_lv;
		
	public StarstoneFataObj() {
	}

	public override void Build() {
	}
}
public class StarstoneFataObj_c {
	
	public StarstoneFataObj_c() {}
	
	public static void Init(StarstoneFataObj _csv, System.IO.BinaryReader _br)
	{
			_csv.attribute_data = _br.ReadInt32();
			_csv.attribute_type = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.max_lv = _br.ReadInt32();
			int condition_1_i = _br.ReadInt32();
			_csv.condition = new int[condition_1_i];
			for(int i = 0; i < condition_1_i; i++)
			{
				_csv.condition[i] = _br.ReadInt32();
			}
			
			_csv.txt = _br.ReadString();
			
		_csv.Fix();
	}
}
