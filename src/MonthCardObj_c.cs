/*
 * Reads condition, days, ID and viplevel as four Int32s (16 bytes), then desc as a length-prefixed
 * string, and calls Fix.
 */
using System.IO;
public class MonthCardObj_c
{
    public static void Init( MonthCardObj _csv, System.IO.BinaryReader _br )
    {
        _csv.condition = _br.ReadInt32();
        _csv.days = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.viplevel = _br.ReadInt32();
        _csv.desc = _br.ReadString();
        _csv.Fix();
    }
}
