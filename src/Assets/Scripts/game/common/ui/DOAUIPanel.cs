namespace Assets.Scripts.game.common.ui
{
    /// <summary>
    /// Panel constants.
    /// </summary>
    public static class DOAUIPanel
    {
        /// <summary>
        /// OpenPanelVO.State values; null_status is the state of a panel that is not showing.
        /// </summary>
        public static class PanelStatusType
        {
            public const int null_status = 0;
        }
    }
}
