/*
 * Holds one DailyTargetObj row; total_count is stored as a string, not a number, and Build is
 * empty.
 */
using UnityEngine;

public class DailyTargetObj : CsvBase
{
    public int day;
    public int type;
    public string total_count;
    public string[] award_item;
    public string act_text_id;

    public override void Build()
    {
    }
}
