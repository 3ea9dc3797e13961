namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum gMainType
    {
        Attack,
        Magic,
        Soldier,
        Support,
    }
}
