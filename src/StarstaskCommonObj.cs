/*
 * Holds one settings row of counts, times, match bounds and a plunder refresh cost list. Init
 * reads fourteen Int32 fields in alphabetical order of their names, then plunder_match_max and
 * plunder_match_min as floats, then the counted string list, and ends with Fix.
 */
using System.IO;
using UnityEngine;

public class StarstaskCommonObj : CsvBase {

		public	int	reset_time;
		public	int	help_reduce_time;
		public	int	task_help_times;
		public	int	help_times;
		public	int	task_refresh_time;
		public	int	plunder_times;
		public	string[]	plunder_refresh_consume;
		public	int	avenge_times;
		public	int	giveup_wait_time;
		public	int	avenge_show_num;
		public	int	plunder_show_num;
		public	float	plunder_match_max;
		public	float	plunder_match_min;
		public	int	plunder_add_time;
		public	int	task_speed_item;
		public	int	main_log_max;
		
	public StarstaskCommonObj() {
	}

	public override void Build() {
	}
}
public class StarstaskCommonObj_c {
	
	public StarstaskCommonObj_c() {}
	
	public static void Init(StarstaskCommonObj _csv, System.IO.BinaryReader _br)
	{
			_csv.avenge_show_num = _br.ReadInt32();
			_csv.avenge_times = _br.ReadInt32();
			_csv.giveup_wait_time = _br.ReadInt32();
			_csv.help_reduce_time = _br.ReadInt32();
			_csv.help_times = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.main_log_max = _br.ReadInt32();
			_csv.plunder_add_time = _br.ReadInt32();
			_csv.plunder_show_num = _br.ReadInt32();
			_csv.plunder_times = _br.ReadInt32();
			_csv.reset_time = _br.ReadInt32();
			_csv.task_help_times = _br.ReadInt32();
			_csv.task_refresh_time = _br.ReadInt32();
			_csv.task_speed_item = _br.ReadInt32();
			// plunder_match_max is read before plunder_match_min, the reverse of their
			// declaration, so swapping these two reads would swap the bounds.
			_csv.plunder_match_max = _br.ReadSingle();
			_csv.plunder_match_min = _br.ReadSingle();
			// An Int32 count precedes the strings; zero leaves an empty array.
			int plunder_refresh_consume_1_i = _br.ReadInt32();
			_csv.plunder_refresh_consume = new string[plunder_refresh_consume_1_i];
			for(int i = 0; i < plunder_refresh_consume_1_i; i++)
			{
				_csv.plunder_refresh_consume[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
