/*
 * Holds a region record of two integers and two integer arrays; CustomeRegionObj_c.Init reads the
 * ID first, then region_camera and region_longitude, then each array as an Int32 count followed by
 * that many Int32 values, and calls Fix, while Build does nothing.
 */
using System;
using System.IO;
using game;
namespace game.CsvObj
{
	public class CustomeRegionObj : CsvBase
	{
        public Int32	region_camera	;
        public Int32	region_longitude	;
        public Int32[]	chapters_coordinate	;
        public Int32[]	region_chapter	;
		public CustomeRegionObj()
		{
		}

		public override void Build()
		{
		}



	}
	public class CustomeRegionObj_c
	{

		public static void Init(CustomeRegionObj _csv, BinaryReader _br)
		{
			_csv.ID = _br.ReadInt32();
			_csv.region_camera = _br.ReadInt32();
			_csv.region_longitude = _br.ReadInt32();
			int chapters_coordinate_leng = _br.ReadInt32();
			_csv.chapters_coordinate = new int[chapters_coordinate_leng];
			for (int i = 0; i < chapters_coordinate_leng; i++)
			{
				_csv.chapters_coordinate[i]= _br.ReadInt32();
			}
			int region_chapter_leng = _br.ReadInt32();
			_csv.region_chapter = new int[region_chapter_leng];
			for (int i = 0; i < region_chapter_leng; i++)
			{
				_csv.region_chapter[i]= _br.ReadInt32();
			}
			_csv.Fix();
		}
	}
}
