namespace game.modules.fashion
{
    /// <summary>
    /// Values 0 and 1 are states where the fashion is not owned.
    /// </summary>
    public enum FashionStatus
    {
        /// <summary>
        /// 可出售 进没有解锁但是可以购买的时装Tab状态
        /// </summary>
        Sell = 0,

        /// <summary>
        /// 锁定 进没有解锁也没有购买的时装Tab状态
        /// </summary>
        NoSell = 1,

        /// <summary>
        /// 永久 非当前激活的已经获得的
        /// </summary>
        HasBuyForeverNoCurrent = 2,

        /// <summary>
        /// 永久 当前激活的已经获得的
        /// </summary>
        HasBuyForeverCurrent = 3,

        /// <summary>
        /// 限时 非当前激活的已经获得的
        /// </summary>
        HasBuyWithTimeNoCurrent = 4,

        /// <summary>
        /// 限时 当前激活的已经获得的
        /// </summary>
        HasBuyWithTimeCurrent = 5,

    }
}
