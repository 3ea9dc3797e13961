namespace game.modules.WorldBoss
{
    //排行榜类型
    public enum WorldBossRankType
    {
        /// <summary>
        /// All is 0, which is the default.
        /// </summary>
        All = 0, //全部
        PersonalRank = 1, //个人排行
        GuildRank = 2, //家族排行

    }
}
