namespace game.modules.achievement
{
    /// <summary>
    /// Sort order of achievement cells (lower first). The sources give no values: numbered in one order.
    /// </summary>
    public enum AchievementShowState
    {
        CanGet,
        Unfinish,
        Finish,
    }
}
