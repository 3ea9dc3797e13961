/// <summary>
/// Reads is_monthcard_user first as a single byte with ReadBoolean, then seven ints, the
/// count-prefixed task_unlock_time array and task_desc_mylook, then calls Fix. Because the bool
/// takes one byte rather than four, every following Int32 starts just one byte in.
/// </summary>
public class DailyTaskUnlockObj_c
{
    public static void Init(DailyTaskUnlockObj _csv, System.IO.BinaryReader _br)
    {
        _csv.is_monthcard_user = _br.ReadBoolean();
        _csv.ID = _br.ReadInt32();
        _csv.task_class = _br.ReadInt32();
        _csv.task_go_ui = _br.ReadInt32();
        _csv.task_order = _br.ReadInt32();
        _csv.task_unlock_lv = _br.ReadInt32();
        _csv.task_unlock_vip = _br.ReadInt32();
        _csv.task_up_down = _br.ReadInt32();
        int task_unlock_timeLen = _br.ReadInt32();
        _csv.task_unlock_time = new int[task_unlock_timeLen];
        for (int i = 0; i < task_unlock_timeLen; i++)
        {
             _csv.task_unlock_time[i] = _br.ReadInt32();
        }
        _csv.task_desc_mylook = _br.ReadString();
        _csv.Fix();
    }
}
