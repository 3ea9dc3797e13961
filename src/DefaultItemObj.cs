/*
 * Holds one DefaultItemObj row with only item_num beside the inherited ID; Build is empty.
 */
using UnityEngine;

public class DefaultItemObj : CsvBase
{
    public int item_num;

    public override void Build()
    {
    }
}
