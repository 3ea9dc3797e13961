/*
 * Defines AlbumQualityObj and a reader that takes six Int32 scalars including ID, two counted
 * Int32 arrays, and album_quality_string, in that order, before calling Fix.
 */
using System.IO;

public class AlbumQualityObj_c
{
    public static void Init(AlbumQualityObj _csv,BinaryReader _br)
    {
        // Scalars follow alphabetical name order, which is why ID comes last among them.
        _csv.album_colour = _br.ReadInt32();//album_colour
        _csv.album_id = _br.ReadInt32();//album_id
        _csv.album_quality_id = _br.ReadInt32();//album_quality_id
        _csv.album_quality_star = _br.ReadInt32();//album_quality_star
        _csv.album_quality_value = _br.ReadInt32();//album_quality_value
        _csv.ID = _br.ReadInt32();//ID
        // album_quality_coin and album_quality_item each carry their own count, so their lengths
        // may differ.
        var len_album_quality_coin = _br.ReadInt32();
        _csv.album_quality_coin = new int[len_album_quality_coin];
        for (var i=0;i<len_album_quality_coin;i++){
            _csv.album_quality_coin[i] = _br.ReadInt32();//album_quality_coin
        }
        var len_album_quality_item = _br.ReadInt32();
        _csv.album_quality_item = new int[len_album_quality_item];
        for (var i=0;i<len_album_quality_item;i++){
            _csv.album_quality_item[i] = _br.ReadInt32();//album_quality_item
        }
        _csv.album_quality_string = _br.ReadString();//album_quality_string
        _csv.Fix();
    }
}
/// <summary>
/// The order of these field declarations plays no part in the stream layout; only the reader's
/// order does.
/// </summary>
public class AlbumQualityObj : CsvBase { public AlbumQualityObj(){} 	public override void Build(){}  
	public int album_id ;
	public int album_quality_id ;
	public string album_quality_string ;
	public int album_colour ;
	public int album_quality_star ;
	public int[] album_quality_item ;
	public int[] album_quality_coin ;
	public int album_quality_value ;
}
