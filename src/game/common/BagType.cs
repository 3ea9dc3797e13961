namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum BagType
    {
        ITEM,
        HERO_FASHION,
    }
}
