/// <summary>
/// The sources give no values: numbered in one order.
/// </summary>
public enum LevelMopUpType
{
    NORMAL,
    HARD,
    DailyActivity,
    SwimmingParty,
}
