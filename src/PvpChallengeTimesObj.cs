/// <summary>
/// Holds challenge count, cost, cooldown time and cooldown cost; Build is empty.
/// </summary>
public class PvpChallengeTimesObj : CsvBase
{
    public int challenge_times;
    public int challenge_cost;
    public int challenge_cdtime;
    public int challenge_cd_cost;

    public override void Build()
    {
    }
}
