namespace game.modules.avg
{
    //QTE操作类型
    public enum AvgQteType
    {
        /// <summary>
        /// Values start at 1, so 0 names no QTE type.
        /// </summary>
        Click = 1,//点击
        Slide = 2,//滑动
        MoreClick = 3//连点
    }
}
