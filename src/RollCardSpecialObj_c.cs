/*
 * Fills a RollCardSpecialObj from six ints and one string; ID is the last int, after all drop
 * fields, so the data must follow this exact order.
 */
using System.IO;

public class RollCardSpecialObj_c {
    public static void Init(RollCardSpecialObj _csv, BinaryReader _br){//Init
        _csv.bag_in_id = _br.ReadInt32(); //bag_in_id
        _csv.big_bag_id = _br.ReadInt32(); //big_bag_id
        _csv.drop_item_id = _br.ReadInt32(); //drop_item_id
        _csv.drop_item_num = _br.ReadInt32(); //drop_item_num
        _csv.drop_item_rate = _br.ReadInt32(); //drop_item_rate
        _csv.drop_item_type = _br.ReadInt32(); //drop_item_type
        _csv.ID = _br.ReadInt32(); //ID
        _csv.desc = _br.ReadString(); //desc
 
    _csv.Fix();

    }
}
