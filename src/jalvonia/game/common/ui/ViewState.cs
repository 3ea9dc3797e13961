namespace jalvonia.game.common.ui
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public static class ViewState
    {
        public const int isClosed = 0;
        public const int Destroy = 0;
        public const int Open = 1;
        public const int Opened = 1;
        public const int OPENED = 1;
    }
}
