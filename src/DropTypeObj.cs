/*
 * Holds one DropTypeObj row with expected_chance, the positive_ and subtractive_corrected_chance
 * arrays and three strings; Build is empty.
 */
using UnityEngine;

public class DropTypeObj : CsvBase
{
    public string drop_model;
    public string my_look;
    public int expected_chance;
    public int[] positive_corrected_chance;
    public int[] subtractive_corrected_chance;
    public string group_name;

    public override void Build()
    {
    }
}
