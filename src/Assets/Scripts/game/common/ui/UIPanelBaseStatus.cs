namespace Assets.Scripts.game.common.ui
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public static class UIPanelBaseStatus
    {
        public const int Closed = 0;
    }
}
