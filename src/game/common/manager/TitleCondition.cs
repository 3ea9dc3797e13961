namespace game.common.manager
{
    //称号获取条件
    public enum TitleCondition
    {
        /// <summary>
        /// Values start at 1; TournamentUseHeroNum is 7.
        /// </summary>
        ArenaRanking = 1,  // 竞技场排名
        CompetitionRanking = 2,  // 竞技排名
        GuildBattleRanking = 3,  // 公会战排名
        TournamentBattleNum = 4,  // 参与擂台赛场次
        TournamentRanking = 5,  // 擂台赛积分排名
        TournamentDan = 6,  // 擂台赛段位
        TournamentUseHeroNum = 7,
    }
}
