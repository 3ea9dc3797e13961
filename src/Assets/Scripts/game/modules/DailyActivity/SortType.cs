namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// How the hero change list is sorted and filtered. The sources give no values: numbered in one order.
    /// </summary>
    public enum SortType
    {
        Null,
        Default,
        NoMale,
        StarStoneTask,
        TeamCustoms,
    }
}
