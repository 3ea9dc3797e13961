/*
 * Holds one DailyTaskActiveObj row. Build files the row in StaticConfig.dictTaskActive, in a list
 * shared by every row whose daily_play_level starts with the same two values, and skips rows whose
 * array is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyTaskActiveObj : CsvBase
{
    public int[] daily_play_level;
    public int daily_active_id;
    public string active_name_mylook;
    public string[] box_award;
    public int active_need;

    public override void Build()
    {
        List<DailyTaskActiveObj> dict = null;
        if (daily_play_level.Length > 0)
        {
            // The scan compares the first two elements by value because array keys match only by
            // reference, so a lookup with this row's own array would never find an earlier row's
            // equal pair.
            foreach (KeyValuePair<int[], List<DailyTaskActiveObj>> pair in StaticConfig.dictTaskActive)
            {
                // A non-empty daily_play_level needs at least two entries or the [1] index throws.
                // Entries after the second are ignored, so {3, 5} and {3, 5, 9} share a list.
                if (pair.Key[0] == daily_play_level[0] && pair.Key[1] == daily_play_level[1])
                {
                    dict = pair.Value;
                    break;
                }
            }
            if (dict == null)
            {
                dict = new List<DailyTaskActiveObj>();
                // The first row with a given pair stores its own array as the key. For example,
                // rows {1, 10}, {1, 10} and {2, 20} give two lists, the first holding two rows.
                StaticConfig.dictTaskActive.Add(daily_play_level, dict);
            }
            dict.Add(this);
        }
    }
}
