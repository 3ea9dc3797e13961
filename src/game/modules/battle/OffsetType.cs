namespace game.modules.battle {
    //偏移参考基准
    public enum OffsetType {

        /// <summary>
        /// Values start at 1; Before and After are timing bases, while 3 to 6 are directions.
        /// </summary>
        Before = 1,   //动作开始时刻

        After = 2,    //动作结束时刻

        Up = 3,        //向上

        Down = 4,      //向下

        Left = 5,      //向左

        Right = 6       //向右
    }
}
