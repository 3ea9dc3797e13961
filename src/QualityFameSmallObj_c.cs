/*
 * Reads lv_max, eight Int32s with ID third, the atk, def and hp Singles, and three strings, then
 * consume_item as an Int32 count and strings, and calls Fix. consume_item is what
 * QualityFameSmallObj.Build parses, so each element must have the itemId%count form.
 */
using System.IO;
public class QualityFameSmallObj_c
{
    public static void Init( QualityFameSmallObj _csv, System.IO.BinaryReader _br )
    {
        _csv.lv_max = _br.ReadBoolean();
        _csv.consume_gold = _br.ReadInt32();
        _csv.firststrike_now = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.need_lv = _br.ReadInt32();
        _csv.quality_colour = _br.ReadInt32();
        _csv.quality_lv = _br.ReadInt32();
        _csv.reborn_cost = _br.ReadInt32();
        _csv.small_quality_type = _br.ReadInt32();
        _csv.atk_total = _br.ReadSingle();
        _csv.def_total = _br.ReadSingle();
        _csv.hp_total = _br.ReadSingle();
        _csv.hero_name = _br.ReadString();
        _csv.mylook = _br.ReadString();
        _csv.quality_lv_translate = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.consume_item = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.consume_item[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
