/// <summary>
/// Holds one novice goal task row: grouping and unlock ints, description and picture strings,
/// task_target ints and task_award strings; Build derives nothing.
/// </summary>
public class NoviceGoalObj : CsvBase
{
    public int total_type;
    public string table_read_1;
    public int total_order;
    public string total_type_desc;
    public string total_type_pic;
    public int total_type_unlock_lv;
    public int total_type_unlock_level;
    public string total_type_story_desc;
    public string table_read_2;
    public string task_desc;
    public int[] task_target;
    public string[] task_award;
    public int task_go_ui;

    public override void Build()
    {
    }
}
