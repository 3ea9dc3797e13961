/*
 * Holds one DropGroupObj row: two strings and an item_information string array; Build is empty.
 */
using UnityEngine;

public class DropGroupObj : CsvBase
{
    public string drop_model;
    public string group_name;
    public string[] item_information;

    public override void Build()
    {
    }
}
