/*
 * Defines AlbumObj and the reader that fills it from a binary stream. The reader groups values by
 * type and does not follow the declaration order: Int32 scalars, Int32 arrays, a float, a float
 * array, strings, then a string array, each array preceded by its own Int32 count. Fix runs once
 * everything is read.
 */
using System.IO;

public class AlbumObj_c
{
    public static void Init(AlbumObj _csv,BinaryReader _br)
    {
        _csv.album_type = _br.ReadInt32();//album_type
        _csv.ID = _br.ReadInt32();//ID
        // Each counted array costs 4 bytes for its count plus 4 per element, so a count of 3
        // consumes 16 bytes here.
        var len_aibum_return_value = _br.ReadInt32();
        _csv.aibum_return_value = new int[len_aibum_return_value];
        for (var i=0;i<len_aibum_return_value;i++){
            _csv.aibum_return_value[i] = _br.ReadInt32();//aibum_return_value
        }
        var len_gene_son = _br.ReadInt32();
        _csv.gene_son = new int[len_gene_son];
        for (var i=0;i<len_gene_son;i++){
            _csv.gene_son[i] = _br.ReadInt32();//gene_son
        }
        // aibum_point_value_k and the aibum_return_value_k array are separate reads; nothing ties
        // that array's length to aibum_return_value's.
        _csv.aibum_point_value_k = _br.ReadSingle();//aibum_point_value_k
        var len_aibum_return_value_k = _br.ReadInt32();
        _csv.aibum_return_value_k = new float[len_aibum_return_value_k];
        for (var i=0;i<len_aibum_return_value_k;i++){
            _csv.aibum_return_value_k[i] = _br.ReadSingle();//aibum_return_value_k
        }
        _csv.aibum_icon_name = _br.ReadString();//aibum_icon_name
        _csv.aibum_logo_name = _br.ReadString();//aibum_logo_name
        _csv.aibum_name = _br.ReadString();//aibum_name
        _csv.aibum_num = _br.ReadString();//aibum_num
        _csv.aibum_string = _br.ReadString();//aibum_string
        _csv.aibum_text_desc = _br.ReadString();//aibum_text_desc
        // aibum_condition is the last value in the record, so the next record starts right after
        // its final string.
        var len_aibum_condition = _br.ReadInt32();
        _csv.aibum_condition = new string[len_aibum_condition];
        for (var i=0;i<len_aibum_condition;i++){
            _csv.aibum_condition[i] = _br.ReadString();//aibum_condition
        }
        _csv.Fix();
    }
}
public class AlbumObj : CsvBase { public AlbumObj(){} 	public override void Build(){}  
	public string aibum_string ;
	public int album_type ;
	public string[] aibum_condition ;
	public int[] aibum_return_value ;
	public float[] aibum_return_value_k ;
	public float aibum_point_value_k ;
	public int[] gene_son ;
	public string aibum_num ;
	public string aibum_name ;
	public string aibum_logo_name ;
	public string aibum_icon_name ;
	public string aibum_text_desc ;
}
