/*
 * Fills a ShopGroupObj with the rescource_is_item bool, six ints, the my_look and off_rate
 * strings, then the num_rate array, before Fix.
 */
using System.IO;

public class ShopGroupObj_c {
    public static void Init(ShopGroupObj _csv, BinaryReader _br){//Init
        _csv.rescource_is_item = _br.ReadBoolean(); //rescource_is_item
        _csv.consume_currency_type = _br.ReadInt32(); //consume_currency_type
        _csv.group_shop_id = _br.ReadInt32(); //group_shop_id
        _csv.group_type_id = _br.ReadInt32(); //group_type_id
        _csv.ID = _br.ReadInt32(); //ID
        _csv.item_rate = _br.ReadInt32(); //item_rate
        _csv.per_price = _br.ReadInt32(); //per_price
        _csv.my_look = _br.ReadString(); //my_look
        // off_rate stays a raw string here; no range parsing happens in this method.
        _csv.off_rate = _br.ReadString(); //off_rate
        {//num_rate
        int len=_br.ReadInt32();
        _csv.num_rate = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.num_rate[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
