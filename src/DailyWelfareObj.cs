/*
 * Holds one DailyWelfareObj row of three ints and an award string array; Build is empty.
 */
using UnityEngine;

public class DailyWelfareObj : CsvBase
{
    public int daily_welfare_pay;
    public string[] daily_welfare_award;
    public int power_limit;
    public int true_price;

    public override void Build()
    {
    }
}
