/*
 * Holds one DailyGoldLevelObj row as plain public fields; Build does nothing, so rows are not
 * grouped anywhere.
 */
using UnityEngine;

public class DailyGoldLevelObj : CsvBase
{
    public int unlock_level;
    public int custome_level_id;
    public string[] basic_drop;
    public int extra_basic_gold;
    public string[] difficulty_art;
    public int exp_buff_request;
    public int[] back_color;
    public int[] name_color;

    public override void Build()
    {
    }
}
