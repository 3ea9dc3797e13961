/*
 * Defines AlbumCommonObj and a reader that fills its four album fields and the inherited ID from
 * five consecutive Int32 values, taken in alphabetical name order rather than declaration order,
 * then calls Fix.
 */
using System.IO;

public class AlbumCommonObj_c
{
    public static void Init(AlbumCommonObj _csv,BinaryReader _br)
    {
        _csv.album_end_time = _br.ReadInt32();//album_end_time
        _csv.album_level = _br.ReadInt32();//album_level
        _csv.album_start_time = _br.ReadInt32();//album_start_time
        _csv.album_until_time = _br.ReadInt32();//album_until_time
        _csv.ID = _br.ReadInt32();//ID
        _csv.Fix();
    }
}
public class AlbumCommonObj : CsvBase { public AlbumCommonObj(){} 	public override void Build(){}  
	public int album_until_time ;
	public int album_level ;
	public int album_start_time ;
	public int album_end_time ;
}
