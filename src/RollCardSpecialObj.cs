/*
 * Holds one special roll-card drop: big and inner bag ids, the drop item's type, id, count and
 * rate, and a description.
 */
using UnityEngine;

public class RollCardSpecialObj : CsvBase
{
    

    public int big_bag_id;//big_bag_id;
    public string desc;//desc;
    public int bag_in_id;//bag_in_id;
    public int drop_item_type;//drop_item_type;
    public int drop_item_id;//drop_item_id;
    public int drop_item_num;//drop_item_num;
    public int drop_item_rate;//drop_item_rate;
    public RollCardSpecialObj() { }

    public override void Build()
    {
    }
}
