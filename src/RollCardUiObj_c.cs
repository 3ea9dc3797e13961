/*
 * Reads a RollCardUiObj as five ints; the third goes into ID and the fourth into position_type,
 * whatever the trailing comments say.
 */
using System.IO;

public class RollCardUiObj_c {
    public static void Init(RollCardUiObj _csv, BinaryReader _br){//Init
        _csv.diamonds_id = _br.ReadInt32(); //diamonds_id
        _csv.gold_id = _br.ReadInt32(); //gold_id
        _csv.ID = _br.ReadInt32(); //position_type
        _csv.position_type = _br.ReadInt32(); //select_big_bag_sp [ label ( UnityEngine.Texture ) ]
        _csv.soulbox_id = _br.ReadInt32(); //soulbox_id
 
    _csv.Fix();

    }
}
