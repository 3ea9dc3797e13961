namespace game.common
{
    /// <summary>
    /// Server red point types (RetRedPoint.items[].type); the server numbers them as
    /// game.common.manager.RedDotFuncType does (daily task first).
    /// </summary>
    public enum ERedPointType
    {
        RED_POINT_TYPE_DAILY_TASK = 0,
    }
}
