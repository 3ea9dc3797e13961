/*
 * Holds a stage record of four integers, five strings and four string arrays;
 * CorpsStudyStageObj_c.Init fills it from a binary stream and calls Fix, and Build leaves it
 * unchanged.
 */
using System;
using System.IO;
using game;
namespace game.CsvObj
{
	public class CorpsStudyStageObj : CsvBase
	{
        public Int32	custome_id	;
        public Int32	hero_number	;
        public Int32	level	;
        public string	corps_icon	;
        public string	corps_modle_act	;
        public string	corps_title	;
        public string	model_anim	;
        public string	select_effect	;
        public string[]	hero_number1	;
        public string[]	stage_pro	;
        public string[]	stage_pro_k	;
        public string[]	type_name	;
		public CorpsStudyStageObj()
		{
		}

		public override void Build()
		{
		}



	}
	public class CorpsStudyStageObj_c
	{

		public static void Init(CorpsStudyStageObj _csv, BinaryReader _br)
		{
			// The ID is not read first: the stream holds integers, then strings, then arrays, each
			// group in name order, so custome_id and hero_number precede ID.
			_csv.custome_id = _br.ReadInt32();
			_csv.hero_number = _br.ReadInt32();
			_csv.ID = _br.ReadInt32();
			_csv.level = _br.ReadInt32();
			_csv.corps_icon = _br.ReadString();
			_csv.corps_modle_act = _br.ReadString();
			_csv.corps_title = _br.ReadString();
			_csv.model_anim = _br.ReadString();
			_csv.select_effect = _br.ReadString();
			// Each array is an Int32 count followed by that many strings; reading a count at the
			// wrong place would misalign every later field.
			int hero_number1_leng = _br.ReadInt32();
			_csv.hero_number1 = new string[hero_number1_leng];
			for (int i = 0; i < hero_number1_leng; i++)
			{
				_csv.hero_number1[i]= _br.ReadString();
			}
			int stage_pro_leng = _br.ReadInt32();
			_csv.stage_pro = new string[stage_pro_leng];
			for (int i = 0; i < stage_pro_leng; i++)
			{
				_csv.stage_pro[i]= _br.ReadString();
			}
			int stage_pro_k_leng = _br.ReadInt32();
			_csv.stage_pro_k = new string[stage_pro_k_leng];
			for (int i = 0; i < stage_pro_k_leng; i++)
			{
				_csv.stage_pro_k[i]= _br.ReadString();
			}
			int type_name_leng = _br.ReadInt32();
			_csv.type_name = new string[type_name_leng];
			for (int i = 0; i < type_name_leng; i++)
			{
				_csv.type_name[i]= _br.ReadString();
			}
			_csv.Fix();
		}
	}
}
