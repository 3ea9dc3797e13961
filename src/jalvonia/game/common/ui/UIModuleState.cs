namespace jalvonia.game.common.ui
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public enum UIModuleState
    {
        OPENED = 1,
    }
}
