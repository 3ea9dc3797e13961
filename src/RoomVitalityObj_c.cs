/*
 * Reads a RoomVitalityObj as ID and vitality, then the reward and timer_reward string arrays, each
 * prefixed by its element count, then calls Fix.
 */
using System.IO;

public class RoomVitalityObj_c {
    public static void Init(RoomVitalityObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.vitality = _br.ReadInt32(); //vitality
        {//reward [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.reward = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.reward[i]= _br.ReadString();
        }
        }

        {//timer_reward [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // This count is read only after every reward string is consumed, so a wrong reward count
        // misaligns timer_reward.
        int len=_br.ReadInt32();
        _csv.timer_reward = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.timer_reward[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
