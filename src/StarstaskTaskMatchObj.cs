/*
 * Holds one row of match person counts and three string lists; Init reads ID and the two person
 * counts as Int32, then match_lv, match_q and match_star, each as an Int32 count followed by that
 * many strings, and calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstaskTaskMatchObj : CsvBase {

		public	int	match_right_persons;
		public	int	match_wrong_persons;
		public	string[]	match_lv;
		public	string[]	match_q;
		public	string[]	match_star;

	public StarstaskTaskMatchObj() {
	}

	public override void Build() {
	}
}
public class StarstaskTaskMatchObj_c {
	
	public StarstaskTaskMatchObj_c() {}
	
	public static void Init(StarstaskTaskMatchObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			_csv.match_right_persons = _br.ReadInt32();
			_csv.match_wrong_persons = _br.ReadInt32();
			// Each list carries its own count, so the three lists may have different lengths.
			int match_lv_1_i = _br.ReadInt32();
			_csv.match_lv = new string[match_lv_1_i];
			for(int i = 0; i < match_lv_1_i; i++)
			{
				_csv.match_lv[i] = _br.ReadString();
			}
			
			int match_q_2_i = _br.ReadInt32();
			_csv.match_q = new string[match_q_2_i];
			for(int i = 0; i < match_q_2_i; i++)
			{
				_csv.match_q[i] = _br.ReadString();
			}
			
			int match_star_3_i = _br.ReadInt32();
			_csv.match_star = new string[match_star_3_i];
			for(int i = 0; i < match_star_3_i; i++)
			{
				_csv.match_star[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
