/*
 * Reads ID and integral_everyday, then highest_list_reward as an Int32 count followed by that many
 * strings, and calls Fix.
 */
using System.IO;
public class PvpRewardIntegralObj_c
{
    public static void Init( PvpRewardIntegralObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.integral_everyday = _br.ReadInt32();
        {
            int _len  = _br.ReadInt32();
            _csv.highest_list_reward = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.highest_list_reward[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
