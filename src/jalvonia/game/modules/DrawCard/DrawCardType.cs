namespace jalvonia.game.modules.DrawCard
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum DrawCardType
    {
        GOLDONE,
        GOLDTEN,
        DIAONE,
        DIATEN,
        HEROSOULONE,
        HEROSOULTEN,
    }
}
