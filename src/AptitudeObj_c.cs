/*
 * Defines AptitudeObj and a reader that takes fighting_value then ID as two Int32 values and calls
 * Fix.
 */
using System.IO;

public class AptitudeObj_c
{
    public static void Init(AptitudeObj _csv,BinaryReader _br)
    {
        _csv.fighting_value = _br.ReadInt32();//fighting_value
        _csv.ID = _br.ReadInt32();//ID
        _csv.Fix();
    }
}
public class AptitudeObj : CsvBase { public AptitudeObj(){} 	public override void Build(){}  
	public int fighting_value ;
}
