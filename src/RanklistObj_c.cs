/*
 * Reads client_display_count before ID, then rank_limit and ser_total_num, as four Int32s in all,
 * and calls Fix.
 */
using System.IO;
public class RanklistObj_c
{
    public static void Init( RanklistObj _csv, System.IO.BinaryReader _br )
    {
        _csv.client_display_count = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.rank_limit = _br.ReadInt32();
        _csv.ser_total_num = _br.ReadInt32();
        _csv.Fix();
    }
}
