/*
 * Reads a ShopGroupTypeObj as six ints, with random_max_value before random_min_value and value
 * last, then my_look, then calls Fix.
 */
using System.IO;

public class ShopGroupTypeObj_c {
    public static void Init(ShopGroupTypeObj _csv, BinaryReader _br){//Init
        _csv.condition_type = _br.ReadInt32(); //condition_type
        _csv.group_id = _br.ReadInt32(); //group_id
        _csv.ID = _br.ReadInt32(); //ID
        _csv.random_max_value = _br.ReadInt32(); //random_max_value
        _csv.random_min_value = _br.ReadInt32(); //random_min_value
        _csv.value = _br.ReadInt32(); //value
        _csv.my_look = _br.ReadString(); //my_look
 
    _csv.Fix();

    }
}
