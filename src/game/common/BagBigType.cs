namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum BagBigType
    {
        Null,
        All,
        Equip,
        Consumables,
        Material,
        Debris,
        Gemstone,
        Consume,
        Recharge,
    }
}
