namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum CommonKind
    {
        one,
        ten,
        gem_one,
        gem_ten,
        x4,
    }
}
