/*
 * Holds a record with an unlock level, a scene name and five arrays; Build leaves it unchanged.
 */
using System;
using game;
namespace game.CsvObj
{
	public class DailyDriftObj : CsvBase
	{
        public Int32	unlock_level	;
        public string	scene_name	;
        public Int32[]	group	;
        public Int32[]	award_id	;
        public Int32[]	back_color	;
        public Int32[]	name_color	;
        public string[]	difficulty_art	;
		public DailyDriftObj()
		{
		}

		public override void Build()
		{
		}



	}
}
