namespace game.modules.title
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum TitleObtainType
    {
        LevelReach,
        Buy,
        SystemObtain,
    }
}
