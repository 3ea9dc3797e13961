/*
 * Reads is_show as one byte, then ID and rank_pvp as Int32s, then rank_name, then
 * rank_reward_everyday as a count and strings, and calls Fix.
 */
using System.IO;
public class PvpRewardRankObj_c
{
    public static void Init( PvpRewardRankObj _csv, System.IO.BinaryReader _br )
    {
        _csv.is_show = _br.ReadBoolean();
        _csv.ID = _br.ReadInt32();
        _csv.rank_pvp = _br.ReadInt32();
        _csv.rank_name = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.rank_reward_everyday = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.rank_reward_everyday[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
