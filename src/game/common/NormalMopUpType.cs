namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum NormalMopUpType
    {
        one,
        three,
        ten,
        fifty,
    }
}
