/*
 * Holds nine integer settings plus an ID, filled by DailyDriftNewGroupObj_c.Init from a binary
 * stream and finished with Fix; Build does nothing.
 */
using System;
using System.IO;
using game;
namespace game.CsvObj
{
	public class DailyDriftNewGroupObj : CsvBase
	{
        public Int32	type	;
        public Int32	start_time	;
        public Int32	continue_time	;
        public Int32	position_x	;
        public Int32	position_y	;
        public Int32	start_speed	;
        public Int32	end_speed	;
        public Int32	quick_time	;
        public Int32	guide_id	;
		public DailyDriftNewGroupObj()
		{
		}

		public override void Build()
		{
		}



	}
	public class DailyDriftNewGroupObj_c
	{

		public static void Init(DailyDriftNewGroupObj _csv, BinaryReader _br)
		{
			// Reads follow name order rather than declaration order, so continue_time comes first
			// and type last; the sequence must match the stream's layout exactly.
			_csv.continue_time = _br.ReadInt32();
			_csv.end_speed = _br.ReadInt32();
			_csv.guide_id = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.position_x = _br.ReadInt32();
			_csv.position_y = _br.ReadInt32();
			_csv.quick_time = _br.ReadInt32();
			_csv.start_speed = _br.ReadInt32();
			_csv.start_time = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			_csv.Fix();
		}
	}
}
