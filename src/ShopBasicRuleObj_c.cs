/*
 * Reads one shop rule row into ShopBasicRuleObj: the is_open bool, ten ints, the consume_resource
 * and refreshExpend int arrays, three strings, then the items_refresh_cd and refresh_cost string
 * arrays, then Fix.
 */
using System.IO;

public class ShopBasicRuleObj_c {
    public static void Init(ShopBasicRuleObj _csv, BinaryReader _br){//Init
        // is_open is one byte read with ReadBoolean, where any nonzero byte means true, and it
        // precedes every int.
        _csv.is_open = _br.ReadBoolean(); //is_open
        _csv.display_interval = _br.ReadInt32(); //display_interval
        _csv.display_time = _br.ReadInt32(); //display_time
        _csv.energy_value = _br.ReadInt32(); //energy_value
        _csv.ID = _br.ReadInt32(); //ID
        _csv.max_time = _br.ReadInt32(); //max_time
        _csv.open_level = _br.ReadInt32(); //open_level
        _csv.refresh_currency = _br.ReadInt32(); //refresh_currency
        _csv.refresh_day_time = _br.ReadInt32(); //refresh_day_time
        _csv.refresh_limit_count = _br.ReadInt32(); //refresh_limit_count
        _csv.shop_type = _br.ReadInt32(); //shop_type
        {//consume_resource [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.consume_resource = new int[len];
        for(int i = 0; i< len ; i++){
           _csv.consume_resource[i]= _br.ReadInt32();
        }
        }

        {//refreshExpend
        // refreshExpend is filled here from stored ints; ShopBasicRuleObj.Build, if called later,
        // reallocates it when shorter than refresh_cost and overwrites each entry with the int
        // after the first '%' in the matching refresh_cost string, so "a%20" gives 20.
        int len=_br.ReadInt32();
        _csv.refreshExpend = new int[len];
        for(int i = 0; i< len ; i++){
           _csv.refreshExpend[i]= _br.ReadInt32();
        }
        }

        _csv.currency_desc = _br.ReadString(); //currency_desc
        _csv.refresh_time = _br.ReadString(); //refresh_time
        _csv.weekday = _br.ReadString(); //weekday
        {//items_refresh_cd [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.items_refresh_cd = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.items_refresh_cd[i]= _br.ReadString();
        }
        }

        {//refresh_cost [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // refresh_cost is the last array read, so it is complete only when Init reaches Fix.
        int len=_br.ReadInt32();
        _csv.refresh_cost = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.refresh_cost[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
