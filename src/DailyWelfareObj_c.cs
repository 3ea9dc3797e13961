/// <summary>
/// Reads daily_welfare_pay, ID, power_limit and true_price as Int32s, then a count-prefixed
/// daily_welfare_award string array, and calls Fix.
/// </summary>
public class DailyWelfareObj_c
{
    public static void Init(DailyWelfareObj _csv, System.IO.BinaryReader _br)
    {
        _csv.daily_welfare_pay = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.power_limit = _br.ReadInt32();
        _csv.true_price = _br.ReadInt32();
        int daily_welfare_awardLen = _br.ReadInt32();
        _csv.daily_welfare_award = new string[daily_welfare_awardLen];
        for (int i = 0; i < daily_welfare_awardLen; i++)
        {
             _csv.daily_welfare_award[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
