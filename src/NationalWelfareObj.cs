/*
 * Holds a national welfare row; Build turns each award string of the form itemId%count into a
 * FundWelfareAward and keeps them in order in fundWelfareAwards.
 */
using System;
using System.Collections.Generic;
public class NationalWelfareObj : CsvBase
{
    public int buycount;
    public string[] award;
    public string welfare_text_id;
    public string desc;

    public List<FundWelfareAward> fundWelfareAwards;

    public override void Build()
    {
        fundWelfareAwards = new List<FundWelfareAward>();
        for (int i = 0; i < award.Length; i++)
        {
            // For "1001%5" the split gives itemId 1001 and count 5, and any pieces after the
            // second are ignored. A string with no '%' throws IndexOutOfRangeException, and a
            // non-numeric piece throws FormatException.
            var split = award[i].Split(new[] { '%' });
            fundWelfareAwards.Add(new FundWelfareAward(int.Parse(split[0]), int.Parse(split[1])));
        }

    }

    public struct FundWelfareAward
    {
        public int itemId;
        public int count;

        public FundWelfareAward(int itemId, int count)
        {
            this.itemId = itemId;
            this.count = count;
        }
    }
}
