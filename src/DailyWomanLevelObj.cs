/*
 * Holds one DailyWomanLevelObj row with custom_level__id, unlock_level and four arrays; Build is
 * empty.
 */
using UnityEngine;

public class DailyWomanLevelObj : CsvBase
{
    public int unlock_level;
    public int custom_level__id;
    public string[] basic_award;
    public string[] difficulty_art;
    public int[] back_color;
    public int[] name_color;

    public override void Build()
    {
    }
}
