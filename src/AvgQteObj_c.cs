/*
 * Defines AvgQteObj and a reader that fills ID and its six qte fields from seven consecutive Int32
 * values, ordered by name ignoring case, then calls Fix.
 */
using System.IO;

public class AvgQteObj_c
{
    public static void Init(AvgQteObj _csv,BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();//ID
        _csv.qte_chapter_id = _br.ReadInt32();//qte_chapter_id
        _csv.qte_moreClick_addValue = _br.ReadInt32();//qte_moreClick_addValue
        _csv.qte_moreClick_reducevalue = _br.ReadInt32();//qte_moreClick_reducevalue
        _csv.qte_slide_direction = _br.ReadInt32();//qte_slide_direction
        _csv.qte_speed = _br.ReadInt32();//qte_speed
        _csv.qte_type = _br.ReadInt32();//qte_type
        _csv.Fix();
    }
}
/// <summary>
/// A default-constructed instance holds zeros in every field until Init assigns them.
/// </summary>
public class AvgQteObj : CsvBase { public AvgQteObj(){} 	public override void Build(){}  
	public int qte_type ;
	public int qte_speed ;
	public int qte_slide_direction ;
	public int qte_moreClick_addValue ;
	public int qte_moreClick_reducevalue ;
	public int qte_chapter_id ;
}
