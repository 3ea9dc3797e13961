namespace game.modules
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public static class ModuleViewState
    {
        public const int CLOSE = 0;
    }
}
