/*
 * Reads two booleans (2 bytes), then eleven Int32s (44 bytes) with ID seventh, the combat int
 * array, user_level_function, and the crit_multiplying string array, and calls Fix.
 */
using System.IO;
public class PlayerLevelExpObj_c
{
    public static void Init( PlayerLevelExpObj _csv, System.IO.BinaryReader _br )
    {
        _csv.lv_max = _br.ReadBoolean();
        _csv.shop_green_dot_guide = _br.ReadBoolean();
        _csv.base_gold_num = _br.ReadInt32();
        _csv.crit_change = _br.ReadInt32();
        _csv.exp_all = _br.ReadInt32();
        _csv.exp_now = _br.ReadInt32();
        _csv.gene_point_limit = _br.ReadInt32();
        _csv.guild_exchange_unlock_aptitude = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.levelup_power = _br.ReadInt32();
        _csv.max_buy_engry = _br.ReadInt32();
        _csv.max_gold_point = _br.ReadInt32();
        _csv.max_power = _br.ReadInt32();
        {
            // combat is an Int32 count followed by that many Int32s, starting at byte 2 + 44 = 46
            // of the record. A count of 3 takes 4 + 12 = 16 bytes.
            int _len  = _br.ReadInt32();
            _csv.combat = new int[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.combat[i] = _br.ReadInt32(); 
            }
        }
        _csv.user_level_function = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.crit_multiplying = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.crit_multiplying[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
