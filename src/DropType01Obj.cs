/*
 * Holds one DropType01Obj row of group_id and group_type; Build is empty.
 */
using UnityEngine;

public class DropType01Obj : CsvBase
{
    public int group_id;
    public int group_type;

    public override void Build()
    {
    }
}
