/*
 * Reads ID, pvp_refresh_cost and pvp_refresh_times as three Int32s, with cost before times, and
 * then calls Fix.
 */
using System.IO;
public class PvpRefreshTimesObj_c
{
    public static void Init( PvpRefreshTimesObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.pvp_refresh_cost = _br.ReadInt32();
        _csv.pvp_refresh_times = _br.ReadInt32();
        _csv.Fix();
    }
}
