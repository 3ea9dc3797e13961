/*
 * Holds one achievement table row as public fields; Build turns the achievement_item_award strings
 * into a list of item-and-count awards.
 */
using System.Collections.Generic;

/// <summary>
/// Achievement row. Build turns achievement_item_award ("itemId%count" entries) into awards.
/// </summary>
public class AchievementObj : CsvBase
{
    public class AchievementAwardData
    {
        public int itemId;
        public int count;
    }

    public bool is_need_article;
    public int achievement_condition;
    public int achievement_condition_client;
    public int achievement_detailType;
    public int achievement_rank_id;
    public int achievement_subType;
    public int achievement_type;
    public int counterid;
    public int next;
    public int prev;
    public string achievement_detailType_name;
    public string achievement_detailType_name_mylook;
    public string achievement_icon;
    public string achievement_name;
    public string achievement_name_ex;
    public string achievement_subType_name;
    public string achievement_subType_name_mylook;
    public string achievement_type_icon;
    public string achievement_type_name;
    public string achievement_type_name_mylook;
    public string[] achievement_item_award;

    public List<AchievementAwardData> awards;

    public override void Build()
    {
        // Each Build starts a fresh list, so calling it again does not add the same awards twice.
        awards = new List<AchievementAwardData>();
        for (int i = 0; i < achievement_item_award.Length; i++)
        {
            // An entry such as "1001%5" splits into "1001" and "5", giving itemId 1001 and count
            // 5; parts after the second are ignored, and an entry with no '%' throws at infos[1].
            string[] infos = achievement_item_award[i].Split('%');
            AchievementAwardData award = new AchievementAwardData();
            award.itemId = int.Parse(infos[0]);
            award.count = int.Parse(infos[1]);
            awards.Add(award);
        }
    }
}
