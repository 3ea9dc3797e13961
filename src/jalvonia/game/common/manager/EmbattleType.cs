namespace jalvonia.game.common.manager
{
    /// <summary>
    /// Lineup kinds; the value is the formation type sent as ReqPveFormation.type and the key of
    /// EmbattleDataManager's activity lineups. The sources give 1 (main PVE, Guide), 2 (gold
    /// activity) and 9 (star stone defence); the others are numbered in one order between them.
    /// </summary>
    public enum EmbattleType
    {
        NONE = 0,
        PVEEMBATTLE = 1,
        ACTIVITYGOLD = 2,
        ACTIVITYEXP = 3,
        ACTIVITYGODNESS = 4,
        TRIALBATTLE = 5,
        TEAM_CUSTOMS = 6,
        PVE_GUILD_BOSS = 7,
        PVP_STAR_STONE_ATTACK = 8,
        PVP_STAR_STONE_DEFENCE = 9,
    }
}
