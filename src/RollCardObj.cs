/*
 * Holds one roll-card row; Build is empty, so the object keeps only the values RollCardObj_c.Init
 * reads into it.
 */
using UnityEngine;

public class RollCardObj : CsvBase
{
    

    public int big_bag_id;//roll卡转大类型的id;
    public int type;//type;
    public int list_id;//对应的小池子id;
    public string desc;//desc;
    public int min_level;//min_level;
    public int max_level;//max_level;
    public RollCardObj() { }

    public override void Build()
    {
    }
}
