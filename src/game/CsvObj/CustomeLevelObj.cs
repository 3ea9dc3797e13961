/*
 * Holds one level's configuration and indexes it by level_order. CustomeLevelObj_c.Init reads a
 * boolean, the integers, the integer arrays, a float, the strings and the string arrays from a
 * binary stream, each group in name order, and calls Fix. Build then adds the record to
 * StaticConfig.dicLevel under level_order, so Init must run first for the key to be set. A
 * repeated level_order is reported through SuperDebug and the record registered first stays in the
 * dictionary.
 */
using System;
using System.IO;
using game;
namespace game.CsvObj
{
	public class CustomeLevelObj : CsvBase
	{
        public bool	is_observe_wu	;
        public Int32	chapter_by_achievement	;
        public Int32	chapter_id	;
        public Int32	em_show_heroId	;
        public Int32	enemy_info	;
        public Int32	is_boss	;
        public Int32	level_consume	;
        public Int32	level_hero_exp	;
        public Int32	level_index	;
        public Int32	level_order	;
        public Int32	level_out_energy	;
        public Int32	level_return_energy	;
        public Int32	level_sweep_star	;
        public Int32	level_type	;
        public Int32	level_user_exp	;
        public Int32	level_victory	;
        public Int32	level_wave_index	;
        public Int32	nest_level_button	;
        public Int32	pve_hero_power	;
        public Int32	round_num_wave1	;
        public Int32	round_num_wave2	;
        public Int32	round_num_wave3	;
        public Int32	scene_id	;
        public Int32	sound_id	;
        /// <summary>
        /// All Int32[] fields are read together after the scalar integers, in name order from
        /// avg_id to scene_place.
        /// </summary>
        public Int32[]	avg_id	;
        public Int32[]	avg_wave1_id	;
        public Int32[]	drop_exp_item	;
        public Int32[]	level_boss_id	;
        public Int32[]	level_drop	;
        public Int32[]	level_monster_lv1	;
        public Int32[]	level_monster_lv2	;
        public Int32[]	level_monster_lv3	;
        public Int32[]	level_monster_station1	;
        public Int32[]	level_monster_station2	;
        public Int32[]	level_monster_station3	;
        public Int32[]	scene_place	;
        /// <summary>
        /// The only float field; Init reads it with ReadSingle between the integer arrays and the
        /// strings.
        /// </summary>
        public float	scene_model_scale	;
        public string	challenge_letter_reward	;
        /// <summary>
        /// drop_rate1 to drop_rate3 are single strings while hard_drop1 to hard_drop3 are string
        /// arrays, so Init reads them in separate groups.
        /// </summary>
        public string	drop_rate1	;
        public string	drop_rate2	;
        public string	drop_rate3	;
        public string	level_condition	;
        public string	level_name	;
        public string	level_picture	;
        public string	level_reward	;
        public string	level_spec_reward	;
        public string	level_story	;
        public string	level_target	;
        public string	my_look	;
        /// <summary>
        /// second_star_conditon_key is one string while second_star_conditon is a string array; the
        /// key is read with the strings and the array with the string arrays, and the three-star
        /// pair is split the same way.
        /// </summary>
        public string	second_star_conditon_key	;
        public string	special_load_pic	;
        public string	three_star_conditon_key	;
        public string[]	first_level_reward	;
        public string[]	hard_drop1	;
        public string[]	hard_drop2	;
        public string[]	hard_drop3	;
        public string[]	level_drop_fragment	;
        public string[]	second_star_conditon	;
        public string[]	three_star_conditon	;
		public CustomeLevelObj()
		{
		}

		/// <summary>
		/// Registers the record and changes no field; if two records share level_order 1005, the
		/// second logs an error and StaticConfig.dicLevel keeps the first.
		/// </summary>
		public override void Build()
		{

            // ContainsKey is checked first because Dictionary.Add throws ArgumentException on a
            // duplicate key; the check turns that case into a logged error.
            if (StaticConfig.dicLevel.ContainsKey(level_order))
            {
                SuperDebug.LogErrorFormat("level_order:{0}重复", level_order);
            }
            else
                StaticConfig.dicLevel.Add(level_order, this);
        }



	}
	public class CustomeLevelObj_c
	{

		public static void Init(CustomeLevelObj _csv, BinaryReader _br)
		{
			// is_observe_wu is the only boolean and is read first; the integers that follow run in
			// name order, which makes ID the sixth field read.
			_csv.is_observe_wu = _br.ReadBoolean();
			_csv.chapter_by_achievement = _br.ReadInt32();
			_csv.chapter_id = _br.ReadInt32();
			_csv.em_show_heroId = _br.ReadInt32();
			_csv.enemy_info = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.is_boss = _br.ReadInt32();
			_csv.level_consume = _br.ReadInt32();
			_csv.level_hero_exp = _br.ReadInt32();
			_csv.level_index = _br.ReadInt32();
			// level_order is the key Build uses for StaticConfig.dicLevel.
			_csv.level_order = _br.ReadInt32();
			_csv.level_out_energy = _br.ReadInt32();
			_csv.level_return_energy = _br.ReadInt32();
			_csv.level_sweep_star = _br.ReadInt32();
			_csv.level_type = _br.ReadInt32();
			_csv.level_user_exp = _br.ReadInt32();
			_csv.level_victory = _br.ReadInt32();
			_csv.level_wave_index = _br.ReadInt32();
			_csv.nest_level_button = _br.ReadInt32();
			_csv.pve_hero_power = _br.ReadInt32();
			_csv.round_num_wave1 = _br.ReadInt32();
			_csv.round_num_wave2 = _br.ReadInt32();
			_csv.round_num_wave3 = _br.ReadInt32();
			_csv.scene_id = _br.ReadInt32();
			_csv.sound_id = _br.ReadInt32();
			// Integer arrays start here, each an Int32 count followed by that many Int32 values; a
			// count of zero gives an empty array.
			int avg_id_leng = _br.ReadInt32();
			_csv.avg_id = new int[avg_id_leng];
			for (int i = 0; i < avg_id_leng; i++)
			{
				_csv.avg_id[i]= _br.ReadInt32();
			}
			int avg_wave1_id_leng = _br.ReadInt32();
			_csv.avg_wave1_id = new int[avg_wave1_id_leng];
			for (int i = 0; i < avg_wave1_id_leng; i++)
			{
				_csv.avg_wave1_id[i]= _br.ReadInt32();
			}
			int drop_exp_item_leng = _br.ReadInt32();
			_csv.drop_exp_item = new int[drop_exp_item_leng];
			for (int i = 0; i < drop_exp_item_leng; i++)
			{
				_csv.drop_exp_item[i]= _br.ReadInt32();
			}
			int level_boss_id_leng = _br.ReadInt32();
			_csv.level_boss_id = new int[level_boss_id_leng];
			for (int i = 0; i < level_boss_id_leng; i++)
			{
				_csv.level_boss_id[i]= _br.ReadInt32();
			}
			int level_drop_leng = _br.ReadInt32();
			_csv.level_drop = new int[level_drop_leng];
			for (int i = 0; i < level_drop_leng; i++)
			{
				_csv.level_drop[i]= _br.ReadInt32();
			}
			int level_monster_lv1_leng = _br.ReadInt32();
			_csv.level_monster_lv1 = new int[level_monster_lv1_leng];
			for (int i = 0; i < level_monster_lv1_leng; i++)
			{
				_csv.level_monster_lv1[i]= _br.ReadInt32();
			}
			int level_monster_lv2_leng = _br.ReadInt32();
			_csv.level_monster_lv2 = new int[level_monster_lv2_leng];
			for (int i = 0; i < level_monster_lv2_leng; i++)
			{
				_csv.level_monster_lv2[i]= _br.ReadInt32();
			}
			int level_monster_lv3_leng = _br.ReadInt32();
			_csv.level_monster_lv3 = new int[level_monster_lv3_leng];
			for (int i = 0; i < level_monster_lv3_leng; i++)
			{
				_csv.level_monster_lv3[i]= _br.ReadInt32();
			}
			int level_monster_station1_leng = _br.ReadInt32();
			_csv.level_monster_station1 = new int[level_monster_station1_leng];
			for (int i = 0; i < level_monster_station1_leng; i++)
			{
				_csv.level_monster_station1[i]= _br.ReadInt32();
			}
			int level_monster_station2_leng = _br.ReadInt32();
			_csv.level_monster_station2 = new int[level_monster_station2_leng];
			for (int i = 0; i < level_monster_station2_leng; i++)
			{
				_csv.level_monster_station2[i]= _br.ReadInt32();
			}
			int level_monster_station3_leng = _br.ReadInt32();
			_csv.level_monster_station3 = new int[level_monster_station3_leng];
			for (int i = 0; i < level_monster_station3_leng; i++)
			{
				_csv.level_monster_station3[i]= _br.ReadInt32();
			}
			int scene_place_leng = _br.ReadInt32();
			_csv.scene_place = new int[scene_place_leng];
			for (int i = 0; i < scene_place_leng; i++)
			{
				_csv.scene_place[i]= _br.ReadInt32();
			}
			// The single float sits between the integer arrays and the strings; reading it with
			// any other method would misalign every later field.
			_csv.scene_model_scale = _br.ReadSingle();
			// Strings follow in name order, each carrying the length prefix that
			// BinaryReader.ReadString expects.
			_csv.challenge_letter_reward = _br.ReadString();
			_csv.drop_rate1 = _br.ReadString();
			_csv.drop_rate2 = _br.ReadString();
			_csv.drop_rate3 = _br.ReadString();
			_csv.level_condition = _br.ReadString();
			_csv.level_name = _br.ReadString();
			_csv.level_picture = _br.ReadString();
			_csv.level_reward = _br.ReadString();
			_csv.level_spec_reward = _br.ReadString();
			_csv.level_story = _br.ReadString();
			_csv.level_target = _br.ReadString();
			_csv.my_look = _br.ReadString();
			_csv.second_star_conditon_key = _br.ReadString();
			_csv.special_load_pic = _br.ReadString();
			_csv.three_star_conditon_key = _br.ReadString();
			// String arrays come last, each an Int32 count followed by that many strings.
			int first_level_reward_leng = _br.ReadInt32();
			_csv.first_level_reward = new string[first_level_reward_leng];
			for (int i = 0; i < first_level_reward_leng; i++)
			{
				_csv.first_level_reward[i]= _br.ReadString();
			}
			int hard_drop1_leng = _br.ReadInt32();
			_csv.hard_drop1 = new string[hard_drop1_leng];
			for (int i = 0; i < hard_drop1_leng; i++)
			{
				_csv.hard_drop1[i]= _br.ReadString();
			}
			int hard_drop2_leng = _br.ReadInt32();
			_csv.hard_drop2 = new string[hard_drop2_leng];
			for (int i = 0; i < hard_drop2_leng; i++)
			{
				_csv.hard_drop2[i]= _br.ReadString();
			}
			int hard_drop3_leng = _br.ReadInt32();
			_csv.hard_drop3 = new string[hard_drop3_leng];
			for (int i = 0; i < hard_drop3_leng; i++)
			{
				_csv.hard_drop3[i]= _br.ReadString();
			}
			int level_drop_fragment_leng = _br.ReadInt32();
			_csv.level_drop_fragment = new string[level_drop_fragment_leng];
			for (int i = 0; i < level_drop_fragment_leng; i++)
			{
				_csv.level_drop_fragment[i]= _br.ReadString();
			}
			int second_star_conditon_leng = _br.ReadInt32();
			_csv.second_star_conditon = new string[second_star_conditon_leng];
			for (int i = 0; i < second_star_conditon_leng; i++)
			{
				_csv.second_star_conditon[i]= _br.ReadString();
			}
			int three_star_conditon_leng = _br.ReadInt32();
			_csv.three_star_conditon = new string[three_star_conditon_leng];
			for (int i = 0; i < three_star_conditon_leng; i++)
			{
				_csv.three_star_conditon[i]= _br.ReadString();
			}
			// Fix runs after the last array, so it sees the whole record.
			_csv.Fix();
		}
	}
}
