/*
 * Holds one roll-card small bag row with bag ids, a description and three ints; Build leaves it
 * unchanged.
 */
using UnityEngine;

public class RollCardSmallObj : CsvBase
{
    

    public int bag_id;//bag_id;
    public int small_bag_id;//small_bag_id;
    public string desc;//desc;
    public int small_bag_e;//small_bag_e;
    public int small_bag_x;//small_bag_x;
    public int small_bag_y;//small_bag_y;
    public RollCardSmallObj() { }

    public override void Build()
    {
    }
}
