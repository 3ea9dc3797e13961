namespace game.modules.Shop
{
    //计时器展现格式
    public enum TimerShowFormot
    {

        /// <summary>
        /// Values 0 to 4 cover formats from the shortest to the one showing seconds only.
        /// </summary>
        MMSS = 0,//00:00

        HHMMSS = 1,//00:00:00

        DHHMMSS = 2,//00天00:00:00

        D_HHMMSS = 3,//00天 00:00:00

        Second = 4, //1秒 2秒~
    }

}
