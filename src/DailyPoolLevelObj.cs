/*
 * Holds one DailyPoolLevelObj row of plain public fields, including the float stay_time and the
 * camera and obstacle_prefab_index arrays; Build registers nothing.
 */
using UnityEngine;

public class DailyPoolLevelObj : CsvBase
{
    public int pool_prefab_index;
    public int[] obstacle_prefab_index;
    public int touch_Type;
    public int island_integral;
    public string island_model_colour;
    public string[] island_award;
    public string award_model;
    public float stay_time;
    public int[] camera;

    public override void Build()
    {
    }
}
