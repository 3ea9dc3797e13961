namespace game.modules.fans
{
    /// <summary>
    /// JoinFans is 0, which is the default.
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// 加入后援会
        /// </summary>
        JoinFans,

        /// <summary>
        /// 商店积分
        /// </summary>
        ShopScore,

    }
}
