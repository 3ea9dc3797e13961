/*
 * Reads five Int32s in the order challenge_cd_cost, challenge_cdtime, challenge_cost,
 * challenge_times, ID, and then calls Fix.
 */
using System.IO;
public class PvpChallengeTimesObj_c
{
    public static void Init( PvpChallengeTimesObj _csv, System.IO.BinaryReader _br )
    {
        _csv.challenge_cd_cost = _br.ReadInt32();
        _csv.challenge_cdtime = _br.ReadInt32();
        _csv.challenge_cost = _br.ReadInt32();
        _csv.challenge_times = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.Fix();
    }
}
