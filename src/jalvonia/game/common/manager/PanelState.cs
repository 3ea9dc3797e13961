namespace jalvonia.game.common.manager
{
    /// <summary>
    /// Values of OpenPanelVO.State as the views read it. DOAUIPanelManager sets only 0 (not open)
    /// and 1 (open and shown); the names of each value are kept as the callers write them.
    /// </summary>
    public static class PanelState
    {
        public const int NONE = 0;
        public const int CLOSE = 0;
        public const int DISPOSED = 0;
        public const int OPENED = 1;
        public const int ISSHOWED = 1;
    }
}
