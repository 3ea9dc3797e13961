/*
 * Holds a record with an ID and a string array coin_type; CorpsStudyConsumeObj_c.Init reads the
 * ID, then an Int32 count and that many strings, and calls Fix.
 */
using System.IO;
using game;
namespace game.CsvObj
{
	public class CorpsStudyConsumeObj : CsvBase
	{
        public string[]	coin_type	;
		public CorpsStudyConsumeObj()
		{
		}

		public override void Build()
		{
		}



	}
	public class CorpsStudyConsumeObj_c
	{

		public static void Init(CorpsStudyConsumeObj _csv, BinaryReader _br)
		{
			_csv.ID = _br.ReadInt32();
			int coin_type_leng = _br.ReadInt32();
			_csv.coin_type = new string[coin_type_leng];
			for (int i = 0; i < coin_type_leng; i++)
			{
				_csv.coin_type[i]= _br.ReadString();
			}
			_csv.Fix();
		}
	}
}
