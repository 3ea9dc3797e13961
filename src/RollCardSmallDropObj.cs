/*
 * Holds one drop entry of a roll-card small bag: item type, id, count and rate, plus bag and item
 * descriptions; Build adds nothing.
 */
using UnityEngine;

public class RollCardSmallDropObj : CsvBase
{
    

    public int small_bag_id;//small_bag_id;
    public string desc_bag;//desc_bag;
    public string desc_item;//desc_item;
    public int item_list_id;//item_list_id;
    public int drop_item_type;//drop_item_type;
    public int drop_item_id;//drop_item_id;
    public int drop_item_num;//drop_item_num;
    public int drop_item_rate;//drop_item_rate;
    public RollCardSmallDropObj() { }

    public override void Build()
    {
    }
}
