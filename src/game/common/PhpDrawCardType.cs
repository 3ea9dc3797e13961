namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum PhpDrawCardType
    {
        GOLD_ONE,
        GOLD_TEN,
        DIA_ONE,
        DIA_TEN,
        FREE_GOLD_ONE,
        FREE_DIA_ONE,
        TICKET_GOLD_ONE,
        TICKET_GOLD_TEN,
        TICKET_DIA_ONE,
        TICKET_DIA_TEN,
    }
}
