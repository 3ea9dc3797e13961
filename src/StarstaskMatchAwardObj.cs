/*
 * Holds one match award row; Init reads four Int32 fields, the counted Int32 list match_award, the
 * two match texts and the counted string list base_award, then calls Fix.
 */
using System.IO;
using UnityEngine;

public class StarstaskMatchAwardObj : CsvBase {

		public	int	task_star;
		public	int	match_min;
		public	int	match_max;
		public	string	match_txt1;
		public	string	match_txt2;
		public	string[]	base_award;
		public	int[]	match_award;
		
	public StarstaskMatchAwardObj() {
	}

	public override void Build() {
	}
}
public class StarstaskMatchAwardObj_c {
	
	public StarstaskMatchAwardObj_c() {}
	
	public static void Init(StarstaskMatchAwardObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			// match_max is read before match_min, so exchanging these two reads would swap the
			// bounds without any error.
			_csv.match_max = _br.ReadInt32();
			_csv.match_min = _br.ReadInt32();
			_csv.task_star = _br.ReadInt32();
			int match_award_1_i = _br.ReadInt32();
			_csv.match_award = new int[match_award_1_i];
			for(int i = 0; i < match_award_1_i; i++)
			{
				_csv.match_award[i] = _br.ReadInt32();
			}
			
			_csv.match_txt1 = _br.ReadString();
			_csv.match_txt2 = _br.ReadString();
			int base_award_2_i = _br.ReadInt32();
			_csv.base_award = new string[base_award_2_i];
			for(int i = 0; i < base_award_2_i; i++)
			{
				_csv.base_award[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
