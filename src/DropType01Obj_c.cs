/// <summary>
/// Reads group_id, group_type and then ID, so ID is the third Int32, then calls Fix.
/// </summary>
public class DropType01Obj_c
{
    public static void Init(DropType01Obj _csv, System.IO.BinaryReader _br)
    {
        _csv.group_id = _br.ReadInt32();
        _csv.group_type = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.Fix();
    }
}
