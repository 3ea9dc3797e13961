namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum BattleType
    {
        Pve,
        TeamCustoms,
        VirtualBattle,
        DailyGold,
        DailyExp,
        GuildBoss,
        TrialBattle,
        BeachFestival,
        DailyGodnessFight,
        Pvt,
        Demonstration,
    }
}
