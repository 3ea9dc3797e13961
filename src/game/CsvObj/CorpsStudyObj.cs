/*
 * Holds a record of three integers and two string arrays, filled by CorpsStudyObj_c.Init from a
 * binary stream and finished with Fix; Build does nothing.
 */
using System;
using System.IO;
using game;
namespace game.CsvObj
{
	public class CorpsStudyObj : CsvBase
	{
        public Int32	mode	;
        public Int32	type	;
        public Int32	schedule	;
        public string[]	hero_number1	;
        public string[]	hero_number2	;
		public CorpsStudyObj()
		{
		}

		public override void Build()
		{
		}



	}
	public class CorpsStudyObj_c
	{

		public static void Init(CorpsStudyObj _csv, BinaryReader _br)
		{
			_csv.ID = _br.ReadInt32();
			// The integers are read as mode, schedule, type rather than in declaration order; the
			// stream lists fields by name within each value type.
			_csv.mode = _br.ReadInt32();
			_csv.schedule = _br.ReadInt32();
			_csv.type = _br.ReadInt32();
			int hero_number1_leng = _br.ReadInt32();
			_csv.hero_number1 = new string[hero_number1_leng];
			for (int i = 0; i < hero_number1_leng; i++)
			{
				_csv.hero_number1[i]= _br.ReadString();
			}
			int hero_number2_leng = _br.ReadInt32();
			_csv.hero_number2 = new string[hero_number2_leng];
			for (int i = 0; i < hero_number2_leng; i++)
			{
				_csv.hero_number2[i]= _br.ReadString();
			}
			_csv.Fix();
		}
	}
}
