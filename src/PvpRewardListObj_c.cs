/*
 * Reads highest_list before ID, so the first Int32 is not the ID. Then it reads list_colour and
 * highest_list_reward as a count and strings, and calls Fix.
 */
using System.IO;
public class PvpRewardListObj_c
{
    public static void Init( PvpRewardListObj _csv, System.IO.BinaryReader _br )
    {
        _csv.highest_list = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.list_colour = _br.ReadString();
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
