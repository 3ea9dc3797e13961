/// <summary>
/// PVP剩余刷新次数刷新消耗
/// </summary>
public class PvpRefreshTimesObj : CsvBase
{
    public int pvp_refresh_times;
    public int pvp_refresh_cost;

    /// <summary>
    /// Build is empty, so both values are used exactly as loaded.
    /// </summary>
    public override void Build()
    {
    }
}
