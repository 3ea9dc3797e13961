/*
 * Fills one RollBoxSmallObj row from a binary reader: six 32-bit ints, then one length-prefixed
 * string, then a single Fix call on the filled object.
 */
using System.IO;

public class RollBoxSmallObj_c {
    public static void Init(RollBoxSmallObj _csv, BinaryReader _br){//Init
        _csv.bag_id = _br.ReadInt32(); //bag_id
        _csv.ID = _br.ReadInt32(); //ID
        _csv.small_bag_e = _br.ReadInt32(); //small_bag_e
        _csv.small_bag_id = _br.ReadInt32(); //small_bag_id
        _csv.small_bag_x = _br.ReadInt32(); //small_bag_x
        _csv.small_bag_y = _br.ReadInt32(); //small_bag_y
        _csv.desc = _br.ReadString(); //desc
 
    _csv.Fix();

    }
}
