namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum JumpType
    {
        Null,
        Near,
        Far,
        Right,
    }
}
