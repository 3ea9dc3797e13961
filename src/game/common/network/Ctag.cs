namespace game.common.network
{
    /// <summary>
    /// Open states of a panel (OpenPanelVO.State): 0 while the panel is closed, 1 once it is shown.
    /// </summary>
    public static class Ctag
    {
        public const int CLOSE = 0;
    }
}
