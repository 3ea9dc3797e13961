/*
 * Holds one DailyVirtualBattleObj row with monster and team arrays alongside back_color,
 * name_color and difficulty_art; Build is empty.
 */
using UnityEngine;

public class DailyVirtualBattleObj : CsvBase
{
    public int level;
    public int[] monster;
    public int[] team;
    public int item;
    public string[] difficulty_art;
    public int custome_level_id;
    public int[] back_color;
    public int[] name_color;

    public override void Build()
    {
    }
}
