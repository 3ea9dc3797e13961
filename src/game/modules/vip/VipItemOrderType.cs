namespace game.modules.vip
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum VipItemOrderType
    {
        VIP_ITEM_ORDER_TYPE_FREE,
    }
}
