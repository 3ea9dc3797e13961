namespace game.modules.guild
{
    /// <summary>
    /// 工会红包各界面类型
    /// </summary>
    public enum EGuildRedPacketFuncType
    {
        /// <summary>工会红包界面</summary>
        GuildView = 0,
        /// <summary>发红包界面</summary>
        SendView = 1,
        /// <summary>抢红包界面</summary>
        GrabView = 2,

    }
}
