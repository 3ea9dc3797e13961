/*
 * Holds one DwaBetObj row with the float initial; Build is empty.
 */
using UnityEngine;

public class DwaBetObj : CsvBase
{
    public float initial;

    public override void Build()
    {
    }
}
