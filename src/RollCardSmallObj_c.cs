/*
 * Reads a RollCardSmallObj in the same layout as RollBoxSmallObj_c: six ints with ID second, then
 * the description string, then Fix.
 */
using System.IO;

public class RollCardSmallObj_c {
    public static void Init(RollCardSmallObj _csv, BinaryReader _br){//Init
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
