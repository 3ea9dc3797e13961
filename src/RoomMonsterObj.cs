/*
 * Holds one room monster row: level ids, a min/max score range, AI title and icon strings; Build
 * adds nothing.
 */
using UnityEngine;

public class RoomMonsterObj : CsvBase
{
    

    public int level_id;//level_id;
    public int min_score;//min_score;
    public int max_score;//max_score;
    public string ai_title;//ai_title;
    public string ai_icon;//ai_icon;
    public int level;//level;
    public int small_level;//small_level;
    public RoomMonsterObj() { }

    public override void Build()
    {
    }
}
