namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum Mask_Type
    {
        Mask_No,
        Mask_Yes,
    }
}
