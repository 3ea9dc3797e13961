/*
 * Holds one chapter's configuration and derives a list of plot award pairs from it.
 * CustomeChapterObj_c.Init fills every field from a binary stream in a fixed order, booleans,
 * integers, integer arrays, strings, then string arrays, each group in name order, and calls Fix.
 * Build then splits chapter_plot_award into AVGQTEChapterAward entries kept in avgQteAwards, so it
 * gives awards only after Init has set that string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using game;
namespace game.CsvObj
{
	public class CustomeChapterObj : CsvBase
	{
        public Int32	chapter_type	;
        public string	chapter_picture	;
        public string[]	chapter_subsection_picture	;
        public bool	is_one	;
        public string	chapter_name	;
        public string	chapter_outline	;
        public string	chapter_outline_pic	;
        public Int32	chapter_if_extra	;
        public string	chapter_name_mylook	;
        public Int32	is_chapter_main	;
        public Int32	chapter_index	;
        public Int32	chapter_story	;
        public string	chapter_condition	;
        public Int32	next_chapter_id	;
        public Int32[]	chapter_star_level	;
        public string	chapter_award	;
        public Int32	challenge_letter_get_id	;
        public string	challenge_letter_title_name	;
        public Int32	challenge_letter_complete_id	;
        public string	challenge_letter_text	;
        public string	challenge_letter_hero_card	;
        public Int32	challenge_letter_scale	;
        public string	challenge_letter_icon_name	;
        public string	challenge_letter_icon_title	;
        public string	chapter_plot_award	;
        public string[]	chapter_award_name	;
        public bool	chapter_avg_exist	;
        public string	chapter_avg_title_name	;
        public string	chapter_avg_icon_name	;
        public string	chapter_avg_bgTexture	;
        public Int32	chapter_start_avg_id	;
        public Int32	chapter_end_avg_id	;
        public Int32[]	chapter_levels	;
        public string	level_prefab	;
        public Int32[]	spec_chapter_levels	;
        public string[]	spec_text_levels	;
        public string[]	spec_ani_levels	;
        public string[]	chapter_effect	;
        public Int32	pass_chapter_min_fighting_power;
        /// <summary>
        /// Pairs an item ID with a count; as a struct it is stored by value inside avgQteAwards.
        /// </summary>
        public struct AVGQTEChapterAward {
            public int itemId;
            public int count;

            public AVGQTEChapterAward(int itemId, int count)
            {
                this.itemId = itemId;
                this.count = count;
            }
        }

        /// <summary>
        /// Replaced with a new list on every Build call, so it holds only the awards parsed from
        /// the current chapter_plot_award.
        /// </summary>
        public List<AVGQTEChapterAward> avgQteAwards;

		public CustomeChapterObj()
		{
		}

		public override void Build()
		{
          

            avgQteAwards = new List<AVGQTEChapterAward>();
            // Entries are separated by '$' and each entry is item%count; e.g. "101%5$102%3" yields
            // (101,5) and (102,3), and any third '%' part is ignored.
            foreach (var award in chapter_plot_award.Split('$'))
            {
                var temp = award.Split('%');
                // Parsing stops at the first entry with fewer than two parts instead of skipping
                // it: an empty string gives no awards, and "101%5$x$102%3" keeps only (101,5);
                // non-numeric parts throw FormatException from int.Parse.
                if (temp.Length < 2)
                {
                    break;
                }
                avgQteAwards.Add(new AVGQTEChapterAward( int.Parse(temp[0]), int.Parse(temp[1])));
            }
        }



	}
	public class CustomeChapterObj_c
	{

		public static void Init(CustomeChapterObj _csv, BinaryReader _br)
		{
			// The two booleans come first, then the integers in name order, so ID sits between
			// chapter_type and is_chapter_main rather than at the start.
			_csv.chapter_avg_exist = _br.ReadBoolean();
			_csv.is_one = _br.ReadBoolean();
			_csv.challenge_letter_complete_id = _br.ReadInt32();
			_csv.challenge_letter_get_id = _br.ReadInt32();
			_csv.challenge_letter_scale = _br.ReadInt32();
			_csv.chapter_end_avg_id = _br.ReadInt32();
			_csv.chapter_if_extra = _br.ReadInt32();
			_csv.chapter_index = _br.ReadInt32();
			_csv.chapter_start_avg_id = _br.ReadInt32();
			_csv.chapter_story = _br.ReadInt32();
			_csv.chapter_type = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.is_chapter_main = _br.ReadInt32();
			_csv.next_chapter_id = _br.ReadInt32();
            // This is the last integer before the arrays; adding or moving a read here shifts
            // every field after it.
            _csv.pass_chapter_min_fighting_power = _br.ReadInt32();
			// Each array is an Int32 count followed by that many elements; a count of zero gives
			// an empty array.
			int chapter_levels_leng = _br.ReadInt32();
			_csv.chapter_levels = new int[chapter_levels_leng];
			for (int i = 0; i < chapter_levels_leng; i++)
			{
				_csv.chapter_levels[i]= _br.ReadInt32();
			}
			int chapter_star_level_leng = _br.ReadInt32();
			_csv.chapter_star_level = new int[chapter_star_level_leng];
			for (int i = 0; i < chapter_star_level_leng; i++)
			{
				_csv.chapter_star_level[i]= _br.ReadInt32();
			}
			int spec_chapter_levels_leng = _br.ReadInt32();
			_csv.spec_chapter_levels = new int[spec_chapter_levels_leng];
			for (int i = 0; i < spec_chapter_levels_leng; i++)
			{
				_csv.spec_chapter_levels[i]= _br.ReadInt32();
			}
			_csv.challenge_letter_hero_card = _br.ReadString();
			_csv.challenge_letter_icon_name = _br.ReadString();
			_csv.challenge_letter_icon_title = _br.ReadString();
			_csv.challenge_letter_text = _br.ReadString();
			_csv.challenge_letter_title_name = _br.ReadString();
			_csv.chapter_avg_bgTexture = _br.ReadString();
			_csv.chapter_avg_icon_name = _br.ReadString();
			_csv.chapter_avg_title_name = _br.ReadString();
			_csv.chapter_award = _br.ReadString();
			_csv.chapter_condition = _br.ReadString();
			_csv.chapter_name = _br.ReadString();
			_csv.chapter_name_mylook = _br.ReadString();
			_csv.chapter_outline = _br.ReadString();
			_csv.chapter_outline_pic = _br.ReadString();
			_csv.chapter_picture = _br.ReadString();
			// This is the string Build later parses; BinaryReader.ReadString does not return null,
			// so Build's Split always has input.
			_csv.chapter_plot_award = _br.ReadString();
			_csv.level_prefab = _br.ReadString();
			int chapter_award_name_leng = _br.ReadInt32();
			_csv.chapter_award_name = new string[chapter_award_name_leng];
			for (int i = 0; i < chapter_award_name_leng; i++)
			{
				_csv.chapter_award_name[i]= _br.ReadString();
			}
			int chapter_effect_leng = _br.ReadInt32();
			_csv.chapter_effect = new string[chapter_effect_leng];
			for (int i = 0; i < chapter_effect_leng; i++)
			{
				_csv.chapter_effect[i]= _br.ReadString();
			}
			int chapter_subsection_picture_leng = _br.ReadInt32();
			_csv.chapter_subsection_picture = new string[chapter_subsection_picture_leng];
			for (int i = 0; i < chapter_subsection_picture_leng; i++)
			{
				_csv.chapter_subsection_picture[i]= _br.ReadString();
			}
			int spec_ani_levels_leng = _br.ReadInt32();
			_csv.spec_ani_levels = new string[spec_ani_levels_leng];
			for (int i = 0; i < spec_ani_levels_leng; i++)
			{
				_csv.spec_ani_levels[i]= _br.ReadString();
			}
			int spec_text_levels_leng = _br.ReadInt32();
			_csv.spec_text_levels = new string[spec_text_levels_leng];
			for (int i = 0; i < spec_text_levels_leng; i++)
			{
				_csv.spec_text_levels[i]= _br.ReadString();
			}
			// Fix runs only after every scalar and array has been read.
			_csv.Fix();
		}
	}
}
