/*
 * Holds one DailyExpLevelObj row as plain public fields; its Build override is empty, so the row
 * is not added to any shared lookup.
 */
using UnityEngine;

public class DailyExpLevelObj : CsvBase
{
    public int unlock_level;
    public int custome_level_id;
    public int basic_gold;
    public int extra_basic_gold;
    public string[] exp_item;
    public string[] difficulty_art;
    public int gold_buff_request;
    public int[] back_color;
    public int[] name_color;

    public override void Build()
    {
    }
}
