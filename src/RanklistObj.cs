/// <summary>
/// Holds client_display_count, ser_total_num and rank_limit ints; Build is empty.
/// </summary>
public class RanklistObj : CsvBase
{
    public int client_display_count;
    public int ser_total_num;
    public int rank_limit;

    public override void Build()
    {
    }
}
