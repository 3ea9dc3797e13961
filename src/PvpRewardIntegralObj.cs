/// <summary>
/// Holds a daily integral amount and reward strings; Build is empty.
/// </summary>
public class PvpRewardIntegralObj : CsvBase
{
    public int integral_everyday;
    public string[] highest_list_reward;

    public override void Build()
    {
    }
}
