/*
 * Holds one small quality step; Build turns each consume_item string of the form itemId%count into
 * a consume_item_use entry keyed by item id.
 */
using System;
using System.Collections.Generic;
public class QualityFameSmallObj : CsvBase
{
    public string hero_name;
    public int small_quality_type;
    public int quality_lv;
    public string quality_lv_translate;
    public int quality_colour;
    public string mylook;
    public bool lv_max;
    public float hp_total;
    public float atk_total;
    public float def_total;
    public int firststrike_now;
    public string[] consume_item;
    public int consume_gold;
    public int need_lv;
    public int reborn_cost;
    public Dictionary<int, int> consume_item_use;

    public override void Build()
    {
        consume_item_use = new Dictionary<int, int>();
        for (int i = 0; i < consume_item.Length; i++)
        {
            // For "2001%3" the entry is key 2001 with value 3. A repeated item id makes
            // Dictionary.Add throw ArgumentException, a missing '%' throws
            // IndexOutOfRangeException, and a non-numeric piece throws FormatException.
            var split = consume_item[i].Split(new[] { '%' });
            consume_item_use.Add(int.Parse(split[0]), int.Parse(split[1]));
        }
    }
}
