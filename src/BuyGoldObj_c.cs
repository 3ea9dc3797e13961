/*
 * Defines BuyGoldObj and a reader that takes gold_price then ID as two Int32 values and calls Fix.
 */
using System.IO;

public class BuyGoldObj_c
{
    public static void Init(BuyGoldObj _csv,BinaryReader _br)
    {
        _csv.gold_price = _br.ReadInt32();//gold_price
        _csv.ID = _br.ReadInt32();//ID
        _csv.Fix();
    }
}
public class BuyGoldObj : CsvBase { public BuyGoldObj(){} 	public override void Build(){}  
	public int gold_price ;
}
