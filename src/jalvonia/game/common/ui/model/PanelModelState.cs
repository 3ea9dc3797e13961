namespace jalvonia.game.common.ui.model
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public static class PanelModelState
    {
        public const int OPENED = 1;
        public const int SHOW_SELF = 1;
    }
}
