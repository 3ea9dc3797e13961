namespace jalvonia.game.common.ui
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows). A panel that has not opened yet is still in its initial state 0.
    /// </summary>
    public static class UIPanelEnum
    {
        public const int InitPanel = 0;
    }
}
