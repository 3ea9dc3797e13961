/*
 * Reads lv_max as one byte, then eight Int32s with ID second, then three Singles in the order atk,
 * def, hp, then three strings, and calls Fix. The ints are read in name order, not in the class's
 * declaration order, so the data must follow this method.
 */
using System.IO;
public class QualityFameBigObj_c
{
    public static void Init( QualityFameBigObj _csv, System.IO.BinaryReader _br )
    {
        _csv.lv_max = _br.ReadBoolean();
        _csv.firststrike_now = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.level = _br.ReadInt32();
        _csv.quality_colour = _br.ReadInt32();
        _csv.quality_lv = _br.ReadInt32();
        _csv.quality_star = _br.ReadInt32();
        _csv.reborn_cost = _br.ReadInt32();
        _csv.skill_point = _br.ReadInt32();
        _csv.atk_total = _br.ReadSingle();
        _csv.def_total = _br.ReadSingle();
        _csv.hp_total = _br.ReadSingle();
        _csv.hero_name = _br.ReadString();
        _csv.mylook = _br.ReadString();
        _csv.quality_lv_translate = _br.ReadString();
        _csv.Fix();
    }
}
