namespace Assets.Scripts.lib.superFunction
{
    /// <summary>
    /// Open states of an activity panel, compared with OpenPanelVO.State (0 until the panel opens).
    /// </summary>
    public static class OAOpenState
    {
        public const int Has_Not_Open = 0;
    }
}
