/// <summary>
/// Holds a rank's daily reward strings, its name and a show flag; Build is empty.
/// </summary>
public class PvpRewardRankObj : CsvBase
{
    public int rank_pvp;
    public string[] rank_reward_everyday;
    public string rank_name;
    public bool is_show;

    public override void Build()
    {
    }
}
