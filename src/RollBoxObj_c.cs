/*
 * Reads big_bag_id, ID, list_id, system_type and type as five Int32s, then desc, and calls Fix.
 */
using System.IO;
public class RollBoxObj_c
{
    public static void Init( RollBoxObj _csv, System.IO.BinaryReader _br )
    {
        _csv.big_bag_id = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.list_id = _br.ReadInt32();
        _csv.system_type = _br.ReadInt32();
        _csv.type = _br.ReadInt32();
        _csv.desc = _br.ReadString();
        _csv.Fix();
    }
}
