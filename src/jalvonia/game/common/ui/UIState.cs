namespace jalvonia.game.common.ui
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public static class UIState
    {
        public const int CLOSE = 0;
        public const int CLOSED = 0;
        public const int OPEN = 1;
    }
}
