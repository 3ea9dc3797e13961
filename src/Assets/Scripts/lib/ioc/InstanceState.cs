namespace Assets.Scripts.lib.ioc
{
    /// <summary>
    /// OpenPanelVO.State values (0 while a panel is closed or hidden, 1 while it shows).
    /// </summary>
    public static class InstanceState
    {
        public const int Disable = 0;
    }
}
