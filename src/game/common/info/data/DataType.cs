namespace game.common.info.data
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum DataType
    {
        ITEM,
        HERO,
    }
}
