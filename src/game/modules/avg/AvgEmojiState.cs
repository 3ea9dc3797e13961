namespace game.modules.avg
{
    //表情动画状态
    public enum AvgEmojiState
    {
        /// <summary>
        /// None is 0, which is the default.
        /// </summary>
        None = 0,//无
        In = 1,  //入场
        Idle = 2,//空闲
        Out = 3  //出场
    }
}
