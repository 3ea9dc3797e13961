/*
 * Holds one DailyLevelListObj row; star_condition and star_condition_fact are separate arrays with
 * their own lengths, and Build is empty.
 */
using UnityEngine;

public class DailyLevelListObj : CsvBase
{
    public string level_banner;
    public string name_mylook;
    public int level_unlock;
    public int condition_unlock;
    public int[] begin_type;
    public string[] star_condition;
    public float[] star_condition_fact;
    public int dynamic_double_id;

    public override void Build()
    {
    }
}
