/*
 * Defines BuyPowerObj and a reader that takes ID then price as two Int32 values, ID first because
 * it sorts before price, and calls Fix.
 */
using System.IO;

public class BuyPowerObj_c
{
    public static void Init(BuyPowerObj _csv,BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();//ID
        _csv.price = _br.ReadInt32();//price
        _csv.Fix();
    }
}
public class BuyPowerObj : CsvBase { public BuyPowerObj(){} 	public override void Build(){}  
	public int price ;
}
