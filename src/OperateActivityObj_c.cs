/*
 * Reads the show flag as one byte, then four Int32s ending with ID, then eight length-prefixed
 * strings, and calls Fix. Because the boolean is read first, the first Int32 starts at byte 1 of
 * the record.
 */
using System.IO;
public class OperateActivityObj_c
{
    public static void Init( OperateActivityObj _csv, System.IO.BinaryReader _br )
    {
        _csv.activity_is_show_to_OA_view = _br.ReadBoolean();
        _csv.activity_jump_funcId = _br.ReadInt32();
        _csv.activity_rank_id = _br.ReadInt32();
        _csv.activity_unlock_funcId = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.activity_desc = _br.ReadString();
        _csv.activity_desc_myLook = _br.ReadString();
        _csv.activity_icon = _br.ReadString();
        _csv.activity_name = _br.ReadString();
        _csv.activity_page_prefab = _br.ReadString();
        _csv.activity_texture = _br.ReadString();
        _csv.activity_time_desc = _br.ReadString();
        _csv.label_icon = _br.ReadString();
        _csv.Fix();
    }
}
