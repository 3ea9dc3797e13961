/*
 * Holds one DailyPoorRandomEventObj row; continue_time is a float while cd_time is an int, and
 * Build is empty.
 */
using UnityEngine;

public class DailyPoorRandomEventObj : CsvBase
{
    public int type;
    public float continue_time;
    public int cd_time;
    public int event_weary_value;
    public string event_model;
    public string event_hit_effect;

    public override void Build()
    {
    }
}
