/*
 * Fills a RoomRewardObj with ID, rank and type, then rank_name, then the rank_reward string array
 * as a count plus strings, then calls Fix.
 */
using System.IO;

public class RoomRewardObj_c {
    public static void Init(RoomRewardObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.rank = _br.ReadInt32(); //rank
        _csv.type = _br.ReadInt32(); //type
        _csv.rank_name = _br.ReadString(); //rank_name
        {//rank_reward [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // A zero count leaves rank_reward empty, not null.
        int len=_br.ReadInt32();
        _csv.rank_reward = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.rank_reward[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
