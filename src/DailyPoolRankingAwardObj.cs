/*
 * Holds one DailyPoolRankingAwardObj row, with ranking stored as text; Build is empty.
 */
using UnityEngine;

public class DailyPoolRankingAwardObj : CsvBase
{
    public string ranking;
    public string[] award;

    public override void Build()
    {
    }
}
