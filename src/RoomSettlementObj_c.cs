/*
 * Deserializes one settlement row into RoomSettlementObj: eleven ints, the fail_recover_rate
 * float, the attribute float array, six strings, then the timer_reward string array, then Fix.
 */
using System.IO;

public class RoomSettlementObj_c {
    public static void Init(RoomSettlementObj _csv, BinaryReader _br){//Init
        _csv.alive_quotiety = _br.ReadInt32(); //alive_quotiety
        _csv.attribute_ai = _br.ReadInt32(); //attribute_ai
        _csv.base_score = _br.ReadInt32(); //base_score
        _csv.fail_score = _br.ReadInt32(); //fail_score
        _csv.ID = _br.ReadInt32(); //ID
        _csv.kill_score = _br.ReadInt32(); //kill_score
        _csv.level = _br.ReadInt32(); //level
        _csv.level_max = _br.ReadInt32(); //level_max
        _csv.level_quotiety = _br.ReadInt32(); //level_quotiety
        _csv.small_level = _br.ReadInt32(); //small_level
        _csv.win_score = _br.ReadInt32(); //win_score
        // fail_recover_rate is the only scalar float and comes right after the last int, before
        // the attribute array.
        _csv.fail_recover_rate = _br.ReadSingle(); //fail_recover_rate
        {//attribute [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // attribute holds floats: the Int32 count is followed by that many 4-byte singles, so
        // count 2 then 1.5 and 0.5 gives {1.5, 0.5}.
        int len=_br.ReadInt32();
        _csv.attribute = new float[len];
        for(int i = 0; i< len ; i++){
           _csv.attribute[i]= _br.ReadSingle();
        }
        }

        // The six strings are read in alphabetical field order, with name before name_me, unlike
        // the declaration order.
        _csv.bottom_color = _br.ReadString(); //bottom_color
        _csv.fail_reward = _br.ReadString(); //fail_reward
        _csv.name = _br.ReadString(); //name
        _csv.name_me = _br.ReadString(); //name_me
        _csv.outline_color = _br.ReadString(); //outline_color
        _csv.win_reward = _br.ReadString(); //win_reward
        {//timer_reward [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.timer_reward = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.timer_reward[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
