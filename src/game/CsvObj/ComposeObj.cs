/*
 * Holds one compose record and fills it from a binary stream: ComposeObj_c.Init reads the ID, one
 * string and three length-prefixed string arrays into a ComposeObj, then calls Fix, while Build
 * leaves the record unchanged.
 */
using System.IO;
using game;
namespace game.CsvObj
{
	public class ComposeObj : CsvBase
	{
        public string[]	compose_star_id	;
        public string	compose_beizhu	;
        public string[]	compose_consume_resources	;
        public string[]	compose_end_id	;
		public ComposeObj()
		{
		}

		public override void Build()
		{
		}



	}
	public class ComposeObj_c
	{

		public static void Init(ComposeObj _csv, BinaryReader _br)
		{
			_csv.ID = _br.ReadInt32();
			_csv.compose_beizhu = _br.ReadString();
			// Each array is stored as an Int32 count followed by that many strings; a count of
			// zero gives an empty array, not null.
			int compose_consume_resources_leng = _br.ReadInt32();
			_csv.compose_consume_resources = new string[compose_consume_resources_leng];
			for (int i = 0; i < compose_consume_resources_leng; i++)
			{
				_csv.compose_consume_resources[i]= _br.ReadString();
			}
			int compose_end_id_leng = _br.ReadInt32();
			_csv.compose_end_id = new string[compose_end_id_leng];
			for (int i = 0; i < compose_end_id_leng; i++)
			{
				_csv.compose_end_id[i]= _br.ReadString();
			}
			int compose_star_id_leng = _br.ReadInt32();
			_csv.compose_star_id = new string[compose_star_id_leng];
			for (int i = 0; i < compose_star_id_leng; i++)
			{
				_csv.compose_star_id[i]= _br.ReadString();
			}
			_csv.Fix();
		}
	}
}
