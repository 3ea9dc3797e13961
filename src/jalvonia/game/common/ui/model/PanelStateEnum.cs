namespace jalvonia.game.common.ui.model
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public static class PanelStateEnum
    {
        public const int OPENED = 1;
    }
}
