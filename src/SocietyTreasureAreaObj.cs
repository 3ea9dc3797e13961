/*
 * Holds one area row with names, descriptions, a boss, backgrounds and five reward or drop string
 * lists. Init reads seven Int32 fields, then seven strings, then the five lists, each as an Int32
 * count followed by that many strings, and ends with Fix. Build does nothing.
 */
using System.IO;
using UnityEngine;

public class SocietyTreasureAreaObj : CsvBase {

		public	string	area_name;
		public	string	area_name_mylook;
		public	int	pre_id;
		public	string	area_desc;
		public	string	area_desc_mylook;
		public	int	custome_id;
		public	int	unlock_lv;
		public	int	boss_id;
		public	int	attack_time;
		public	string	boss_model;
		public	string	area_background;
		public	string	treasure_background;
		public	int	treasure_background_effect_id;
		public	string[]	attack_award;
		public	string[]	kill_boss_award;
		public	string[]	win_award;
		public	string[]	hang_get_awardtype;
		public	string[]	drop_id;
		
	public SocietyTreasureAreaObj() {
	}

	public override void Build() {
	}
}
public class SocietyTreasureAreaObj_c {
	
	public SocietyTreasureAreaObj_c() {}
	
	public static void Init(SocietyTreasureAreaObj _csv, System.IO.BinaryReader _br)
	{
			// The order of reads fixes the binary layout: swapping two reads of the same type
			// would silently put values in the wrong fields, and swapping reads of different types
			// would misalign the rest of the stream.
			_csv.attack_time = _br.ReadInt32();
			_csv.boss_id = _br.ReadInt32();
			_csv.custome_id = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.pre_id = _br.ReadInt32();
			_csv.treasure_background_effect_id = _br.ReadInt32();
			_csv.unlock_lv = _br.ReadInt32();
			_csv.area_background = _br.ReadString();
			_csv.area_desc = _br.ReadString();
			_csv.area_desc_mylook = _br.ReadString();
			_csv.area_name = _br.ReadString();
			_csv.area_name_mylook = _br.ReadString();
			_csv.boss_model = _br.ReadString();
			_csv.treasure_background = _br.ReadString();
			// A count of zero yields an empty array; a negative count makes the array allocation
			// throw.
			int attack_award_1_i = _br.ReadInt32();
			_csv.attack_award = new string[attack_award_1_i];
			for(int i = 0; i < attack_award_1_i; i++)
			{
				_csv.attack_award[i] = _br.ReadString();
			}
			
			// Lists are read with drop_id before hang_get_awardtype and kill_boss_award, unlike
			// the declaration order.
			int drop_id_2_i = _br.ReadInt32();
			_csv.drop_id = new string[drop_id_2_i];
			for(int i = 0; i < drop_id_2_i; i++)
			{
				_csv.drop_id[i] = _br.ReadString();
			}
			
			int hang_get_awardtype_3_i = _br.ReadInt32();
			_csv.hang_get_awardtype = new string[hang_get_awardtype_3_i];
			for(int i = 0; i < hang_get_awardtype_3_i; i++)
			{
				_csv.hang_get_awardtype[i] = _br.ReadString();
			}
			
			int kill_boss_award_4_i = _br.ReadInt32();
			_csv.kill_boss_award = new string[kill_boss_award_4_i];
			for(int i = 0; i < kill_boss_award_4_i; i++)
			{
				_csv.kill_boss_award[i] = _br.ReadString();
			}
			
			int win_award_5_i = _br.ReadInt32();
			_csv.win_award = new string[win_award_5_i];
			for(int i = 0; i < win_award_5_i; i++)
			{
				_csv.win_award[i] = _br.ReadString();
			}
			
		_csv.Fix();
	}
}
