/// <summary>
/// Fills a DailyTaskObj row from a binary stream: seven ints in alphabetical order, five strings
/// from task_desc to task_icon, then task_award and task_main_unlock as count-prefixed string
/// arrays, then Fix. task_class, which Build groups by, is the fourth int read, so misordering any
/// earlier read changes which group the row joins.
/// </summary>
public class DailyTaskObj_c
{
    public static void Init(DailyTaskObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.small_type_mylook = _br.ReadInt32();
        _csv.task_active = _br.ReadInt32();
        _csv.task_class = _br.ReadInt32();
        _csv.task_num = _br.ReadInt32();
        _csv.task_type = _br.ReadInt32();
        _csv.task_type_mylook = _br.ReadInt32();
        _csv.task_desc = _br.ReadString();
        _csv.task_desc_ex1 = _br.ReadString();
        _csv.task_desc_ex2 = _br.ReadString();
        _csv.task_desc_mylook = _br.ReadString();
        _csv.task_icon = _br.ReadString();
        int task_awardLen = _br.ReadInt32();
        _csv.task_award = new string[task_awardLen];
        for (int i = 0; i < task_awardLen; i++)
        {
             _csv.task_award[i] = _br.ReadString();
        }
        int task_main_unlockLen = _br.ReadInt32();
        _csv.task_main_unlock = new string[task_main_unlockLen];
        for (int i = 0; i < task_main_unlockLen; i++)
        {
             _csv.task_main_unlock[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
