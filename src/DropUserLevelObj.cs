/*
 * Holds one DropUserLevelObj row with quality, item_quality_dynamic and three item id string
 * arrays; Build is empty.
 */
using UnityEngine;

public class DropUserLevelObj : CsvBase
{
    public int quality;
    public string[] item_id;
    public int item_quality_dynamic;
    public string[] act_item_id;
    public string[] def_item_id;

    public override void Build()
    {
    }
}
