namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// Touch strength of a swimming-pool level (DailyPoolLevelObj.touch_Type). The sources give no values: numbered in one order.
    /// </summary>
    public enum PlayerTouchType
    {
        Null,
        little,
        normal,
        heavy,
    }
}
