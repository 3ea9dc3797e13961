/*
 * Reads hero_id, ID and ui_id as Int32s, then award_items, desc_text, introduce_text and time_text
 * as strings, and calls Fix.
 */
using System.IO;
public class RecruitFighterObj_c
{
    public static void Init( RecruitFighterObj _csv, System.IO.BinaryReader _br )
    {
        _csv.hero_id = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.ui_id = _br.ReadInt32();
        _csv.award_items = _br.ReadString();
        _csv.desc_text = _br.ReadString();
        _csv.introduce_text = _br.ReadString();
        _csv.time_text = _br.ReadString();
        _csv.Fix();
    }
}
