/// <summary>
/// Holds a highest_list value, a colour string and reward strings; Build is empty.
/// </summary>
public class PvpRewardListObj : CsvBase
{
    public int highest_list;
    public string list_colour;
    public string[] highest_list_reward;

    public override void Build()
    {
    }
}
