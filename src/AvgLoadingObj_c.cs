/*
 * Defines AvgLoadingObj and a reader that takes ID as an Int32 followed by the background name and
 * text as two length-prefixed strings, then calls Fix.
 */
using System.IO;

public class AvgLoadingObj_c
{
    public static void Init(AvgLoadingObj _csv,BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();//ID
        _csv.avg_loading_bg_name = _br.ReadString();//avg_loading_bg_name
        _csv.avg_loading_text = _br.ReadString();//avg_loading_text
        _csv.Fix();
    }
}
public class AvgLoadingObj : CsvBase { public AvgLoadingObj(){} 	public override void Build(){}  
	public string avg_loading_bg_name ;
	public string avg_loading_text ;
}
