namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum LabelMenuType
    {
        Title,
        Observe,
    }
}
