namespace game.modules.guild
{
    /// <summary>
    /// 公会怪物互殴状态
    /// </summary>
    public enum EGuildBossPKStatus
    {
        /// <summary>
        /// 没有匹配
        /// </summary>
        BOSSMatchNone = 0,
        /// <summary>
        /// 匹配中
        /// </summary>
        BossMatchWorking = 1,
        /// <summary>
        /// 匹配胜利
        /// </summary>
        BOSSMatchWinner = 2,
        /// <summary>
        /// 匹配失败
        /// </summary>
        BOSSMatchLoser = 3,
        /// <summary>
        /// 匹配全部消失
        /// </summary>
        BOSSMatchDisapper = 4

    }
}
