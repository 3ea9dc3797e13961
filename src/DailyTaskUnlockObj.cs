/*
 * Holds one DailyTaskUnlockObj row, including the bool is_monthcard_user and the task_unlock_time
 * array; Build is empty.
 */
using UnityEngine;

public class DailyTaskUnlockObj : CsvBase
{
    public string task_desc_mylook;
    public bool is_monthcard_user;
    public int task_unlock_lv;
    public int task_unlock_vip;
    public int[] task_unlock_time;
    public int task_up_down;
    public int task_order;
    public int task_go_ui;
    public int task_class;

    public override void Build()
    {
    }
}
