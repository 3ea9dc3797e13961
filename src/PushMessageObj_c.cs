/*
 * Reads the three apper_ ints, ID, the three interval_ ints and type as eight Int32s (32 bytes),
 * then desc and desc_designer, and calls Fix.
 */
using System.IO;
public class PushMessageObj_c
{
    public static void Init( PushMessageObj _csv, System.IO.BinaryReader _br )
    {
        _csv.apper_hour = _br.ReadInt32();
        _csv.apper_minute = _br.ReadInt32();
        _csv.apper_second = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.interval_hour = _br.ReadInt32();
        _csv.interval_minute = _br.ReadInt32();
        _csv.interval_second = _br.ReadInt32();
        _csv.type = _br.ReadInt32();
        _csv.desc = _br.ReadString();
        _csv.desc_designer = _br.ReadString();
        _csv.Fix();
    }
}
