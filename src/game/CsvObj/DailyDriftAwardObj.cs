/*
 * Holds an award record, an integer active_point and a string array of awards;
 * DailyDriftAwardObj_c.Init reads active_point before ID, then a counted string array, and calls
 * Fix.
 */
using System;
using System.IO;
using game;
namespace game.CsvObj
{
	public class DailyDriftAwardObj : CsvBase
	{
        public Int32	active_point	;
        public string[]	active_point_award	;
		public DailyDriftAwardObj()
		{
		}

		public override void Build()
		{
		}



	}
	public class DailyDriftAwardObj_c
	{

		public static void Init(DailyDriftAwardObj _csv, BinaryReader _br)
		{
			_csv.active_point = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			int active_point_award_leng = _br.ReadInt32();
			_csv.active_point_award = new string[active_point_award_leng];
			for (int i = 0; i < active_point_award_leng; i++)
			{
				_csv.active_point_award[i]= _br.ReadString();
			}
			_csv.Fix();
		}
	}
}
