namespace game.modules.guild
{
    /// <summary>
    /// 公会信息界面的切页类型
    /// </summary>
    public enum EGuildInfoTabPageType
    {
        /// <summary>
        /// 成员列表
        /// </summary>
        Member,
        /// <summary>
        /// 成员贡献
        /// </summary>
        Contribution,
        /// <summary>
        /// 公会日志
        /// </summary>
        Log,
        /// <summary>
        /// 审核列表
        /// </summary>
        Check,
        /// <summary>
        /// 公会兑换
        /// </summary>
        Exchange
    }
}
