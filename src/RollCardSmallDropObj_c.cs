/*
 * Fills a RollCardSmallDropObj in a fixed order that differs from the declaration order: seven
 * ints starting with the four drop fields and with ID fifth, then the two description strings,
 * then Fix.
 */
using System.IO;

public class RollCardSmallDropObj_c {
    public static void Init(RollCardSmallDropObj _csv, BinaryReader _br){//Init
        _csv.drop_item_id = _br.ReadInt32(); //drop_item_id
        _csv.drop_item_num = _br.ReadInt32(); //drop_item_num
        _csv.drop_item_rate = _br.ReadInt32(); //drop_item_rate
        _csv.drop_item_type = _br.ReadInt32(); //drop_item_type
        _csv.ID = _br.ReadInt32(); //ID
        _csv.item_list_id = _br.ReadInt32(); //item_list_id
        _csv.small_bag_id = _br.ReadInt32(); //small_bag_id
        _csv.desc_bag = _br.ReadString(); //desc_bag
        _csv.desc_item = _br.ReadString(); //desc_item
 
    _csv.Fix();

    }
}
