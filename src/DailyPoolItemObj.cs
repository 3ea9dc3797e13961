/*
 * Holds one DailyPoolItemObj row, an unlock_vip value and a buy_price array; Build does nothing.
 */
using UnityEngine;

public class DailyPoolItemObj : CsvBase
{
    public int unlock_vip;
    public int[] buy_price;

    public override void Build()
    {
    }
}
