/*
 * Holds one DailyTaskObj row. Build appends the row to the list in StaticConfig.DictTaskByType
 * keyed by task_class, creating the list on first use, so each list keeps rows in the order Build
 * was called.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyTaskObj : CsvBase
{
    public int task_type;
    public int task_type_mylook;
    public int small_type_mylook;
    public string task_desc;
    public string task_desc_mylook;
    public string task_desc_ex1;
    public string task_desc_ex2;
    public string task_icon;
    public int task_class;
    public string[] task_main_unlock;
    public int task_num;
    public string[] task_award;
    public int task_active;

    public override void Build()
    {
        // For example, task_class values 2, 1, 2 give key 2 the first and third rows and key 1 the
        // second.
        if (!StaticConfig.DictTaskByType.ContainsKey(task_class))
        {
            List<DailyTaskObj> dict = new List<DailyTaskObj>();
            StaticConfig.DictTaskByType.Add(task_class, dict);
        }
        StaticConfig.DictTaskByType[task_class].Add(this);
    }
}
