/// <summary>
/// Reads ID, the ranking string and a count-prefixed award string array into the row in that order,
/// then calls Fix.
/// </summary>
public class DailyPoolRankingAwardObj_c
{
    public static void Init(DailyPoolRankingAwardObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.ranking = _br.ReadString();
        int awardLen = _br.ReadInt32();
        _csv.award = new string[awardLen];
        for (int i = 0; i < awardLen; i++)
        {
             _csv.award[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
