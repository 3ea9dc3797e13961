/*
 * Reads buy_a_gift, days and ID as Int32s, then desc as a length-prefixed string, and calls Fix.
 */
using System.IO;
public class MonthCardForeignObj_c
{
    public static void Init( MonthCardForeignObj _csv, System.IO.BinaryReader _br )
    {
        _csv.buy_a_gift = _br.ReadInt32();
        _csv.days = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.desc = _br.ReadString();
        _csv.Fix();
    }
}
