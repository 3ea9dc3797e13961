/*
 * Reads ID, quality and user_level as three ints, in that order, then calls Fix.
 */
using System.IO;

public class ShopUserLevelObj_c {
    public static void Init(ShopUserLevelObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.quality = _br.ReadInt32(); //quality
        _csv.user_level = _br.ReadInt32(); //user_level
 
    _csv.Fix();

    }
}
