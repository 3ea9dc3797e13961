/*
 * Reads one RollCardObj row field by field; the second int goes into the inherited ID, and type is
 * read last among the ints.
 */
using System.IO;

public class RollCardObj_c {
    public static void Init(RollCardObj _csv, BinaryReader _br){//Init
        _csv.big_bag_id = _br.ReadInt32(); //roll卡转大类型的id
        _csv.ID = _br.ReadInt32(); //type
        _csv.list_id = _br.ReadInt32(); //对应的小池子id
        _csv.max_level = _br.ReadInt32(); //max_level
        _csv.min_level = _br.ReadInt32(); //min_level
        _csv.type = _br.ReadInt32(); //red 1，green 2
        _csv.desc = _br.ReadString(); //desc
 
    _csv.Fix();

    }
}
