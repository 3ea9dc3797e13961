/*
 * Reads a RoomRewardActivityObj: activity, then ID, then two string arrays, each as an Int32 count
 * followed by that many length-prefixed strings.
 */
using System.IO;

public class RoomRewardActivityObj_c {
    public static void Init(RoomRewardActivityObj _csv, BinaryReader _br){//Init
        _csv.activity = _br.ReadInt32(); //activity
        _csv.ID = _br.ReadInt32(); //battle_type
        {//rank_fail [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // rank_fail is read before reward_victory, the reverse of the declaration order, and the
        // second count is only reached after every rank_fail string is consumed.
        int len=_br.ReadInt32();
        _csv.rank_fail = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.rank_fail[i]= _br.ReadString();
        }
        }

        {//reward_victory [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.reward_victory = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.reward_victory[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
