namespace jalvonia.game.common.manager
{
    /// <summary>
    /// Seconds per minute and per day.
    /// </summary>
    public static class SimpleDefine
    {
        public const int MinToSeconed = 60;
        public const int DaytoSeconed = 86400;
    }
}
