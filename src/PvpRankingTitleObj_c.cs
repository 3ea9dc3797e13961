/*
 * Reads ID, rank_celebrate and ranking_title as Int32s, then six length-prefixed strings from
 * rank_name to ranking_title_prefabs, and calls Fix.
 */
using System.IO;
public class PvpRankingTitleObj_c
{
    public static void Init( PvpRankingTitleObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.rank_celebrate = _br.ReadInt32();
        _csv.ranking_title = _br.ReadInt32();
        _csv.rank_name = _br.ReadString();
        _csv.rank_num = _br.ReadString();
        _csv.ranking_promotion = _br.ReadString();
        _csv.ranking_title_picture = _br.ReadString();
        _csv.ranking_title_picture_little = _br.ReadString();
        _csv.ranking_title_prefabs = _br.ReadString();
        _csv.Fix();
    }
}
