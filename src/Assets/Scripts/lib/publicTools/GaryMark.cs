namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Values for UiUtils.SetGaryMask: 1 greys the object completely, 0 restores it.
    /// </summary>
    public static class GaryMark
    {
        public const int Default = 0;
        public const int GreyMarkCompletely = 1;
    }
}
