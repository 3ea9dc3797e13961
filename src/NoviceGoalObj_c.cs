/*
 * Reads six Int32s with ID first, then the task_target int array, six strings, and the task_award
 * string array, and calls Fix. The stream holds no field names, so these reads must follow the
 * data's order exactly.
 */
using System.IO;
public class NoviceGoalObj_c
{
    public static void Init( NoviceGoalObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.task_go_ui = _br.ReadInt32();
        _csv.total_order = _br.ReadInt32();
        _csv.total_type = _br.ReadInt32();
        // total_type_unlock_level is read before total_type_unlock_lv; swapping these two reads
        // would silently exchange their values.
        _csv.total_type_unlock_level = _br.ReadInt32();
        _csv.total_type_unlock_lv = _br.ReadInt32();
        {
            int _len  = _br.ReadInt32();
            _csv.task_target = new int[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.task_target[i] = _br.ReadInt32(); 
            }
        }
        _csv.table_read_1 = _br.ReadString();
        _csv.table_read_2 = _br.ReadString();
        _csv.task_desc = _br.ReadString();
        _csv.total_type_desc = _br.ReadString();
        _csv.total_type_pic = _br.ReadString();
        _csv.total_type_story_desc = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.task_award = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.task_award[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
