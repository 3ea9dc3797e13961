/*
 * Defines AlbumListObj and a reader that takes album_belong and ID, an Int32-counted list of Int32
 * conditions, and one string, then calls Fix.
 */
using System.IO;

public class AlbumListObj_c
{
    public static void Init(AlbumListObj _csv,BinaryReader _br)
    {
        _csv.album_belong = _br.ReadInt32();//album_belong
        _csv.ID = _br.ReadInt32();//ID
        // A count of 0 gives an empty array, never null; a negative count makes the array
        // allocation throw.
        var len_album_list_condition = _br.ReadInt32();
        _csv.album_list_condition = new int[len_album_list_condition];
        for (var i=0;i<len_album_list_condition;i++){
            _csv.album_list_condition[i] = _br.ReadInt32();//album_list_condition
        }
        _csv.album_list_string = _br.ReadString();//album_list_string
        _csv.Fix();
    }
}
public class AlbumListObj : CsvBase { public AlbumListObj(){} 	public override void Build(){}  
	public string album_list_string ;
	public int[] album_list_condition ;
	public int album_belong ;
}
