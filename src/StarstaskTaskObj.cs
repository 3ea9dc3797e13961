/*
 * Holds one task row: star, timing and talk values, text fields and seven Int32 lists of persons,
 * awards and groups. Init reads eight Int32 fields, then the seven lists in alphabetical order of
 * their names, each as an Int32 count followed by that many Int32 values, then three strings, and
 * ends with Fix. Build does nothing.
 */
using System.IO;
using UnityEngine;

public class StarstaskTaskObj : CsvBase {

		public	int	task_star;
		public	string	task_name;
		public	string	task_dect;
		public	string	task_sign;
		public	int	time;
		public	int	task_num;
		public	int	task_talk_start;
		public	int	task_talk_last;
		public	int	task_talk_end;
		public	int[]	best_persons;
		public	int[]	show_basics_award;
		public	int[]	show_macth_award;
		public	int[]	macth_group;
		public	int	macth_count;
		public	int[]	help_award;
		public	int[]	plunder_award;
		public	int[]	avenge_award;
		
	public StarstaskTaskObj() {
	}

	public override void Build() {
	}
}
public class StarstaskTaskObj_c {
	
	public StarstaskTaskObj_c() {}
	
	public static void Init(StarstaskTaskObj _csv, System.IO.BinaryReader _br)
	{
			_csv.ID = _br.ReadInt32();
			// macth_count is a separate Int32 read from the stream, not derived from the length of
			// macth_group, so the two can disagree.
			_csv.macth_count = _br.ReadInt32();
			_csv.task_num = _br.ReadInt32();
			_csv.task_star = _br.ReadInt32();
			_csv.task_talk_end = _br.ReadInt32();
			_csv.task_talk_last = _br.ReadInt32();
			_csv.task_talk_start = _br.ReadInt32();
			_csv.time = _br.ReadInt32();
			// The read order differs from the declaration order; e.g. avenge_award, declared last,
			// is the first list in the stream, so a field added here must go in the matching
			// stream position.
			int avenge_award_1_i = _br.ReadInt32();
			_csv.avenge_award = new int[avenge_award_1_i];
			for(int i = 0; i < avenge_award_1_i; i++)
			{
				_csv.avenge_award[i] = _br.ReadInt32();
			}
			
			int best_persons_2_i = _br.ReadInt32();
			_csv.best_persons = new int[best_persons_2_i];
			for(int i = 0; i < best_persons_2_i; i++)
			{
				_csv.best_persons[i] = _br.ReadInt32();
			}
			
			int help_award_3_i = _br.ReadInt32();
			_csv.help_award = new int[help_award_3_i];
			for(int i = 0; i < help_award_3_i; i++)
			{
				_csv.help_award[i] = _br.ReadInt32();
			}
			
			int macth_group_4_i = _br.ReadInt32();
			_csv.macth_group = new int[macth_group_4_i];
			for(int i = 0; i < macth_group_4_i; i++)
			{
				_csv.macth_group[i] = _br.ReadInt32();
			}
			
			int plunder_award_5_i = _br.ReadInt32();
			_csv.plunder_award = new int[plunder_award_5_i];
			for(int i = 0; i < plunder_award_5_i; i++)
			{
				_csv.plunder_award[i] = _br.ReadInt32();
			}
			
			int show_basics_award_6_i = _br.ReadInt32();
			_csv.show_basics_award = new int[show_basics_award_6_i];
			for(int i = 0; i < show_basics_award_6_i; i++)
			{
				_csv.show_basics_award[i] = _br.ReadInt32();
			}
			
			int show_macth_award_7_i = _br.ReadInt32();
			_csv.show_macth_award = new int[show_macth_award_7_i];
			for(int i = 0; i < show_macth_award_7_i; i++)
			{
				_csv.show_macth_award[i] = _br.ReadInt32();
			}
			
			// The strings come last, in the order task_dect, task_name, task_sign.
			_csv.task_dect = _br.ReadString();
			_csv.task_name = _br.ReadString();
			_csv.task_sign = _br.ReadString();
			
		_csv.Fix();
	}
}
