/*
 * Reads ID, then first_name, last_name and middle_name as strings in that order, and calls Fix.
 */
using System.IO;
public class RebotNameListObj_c
{
    public static void Init( RebotNameListObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.first_name = _br.ReadString();
        _csv.last_name = _br.ReadString();
        _csv.middle_name = _br.ReadString();
        _csv.Fix();
    }
}
