namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order, from 1, so the type of a battle model nobody sets (the PVP
    /// loading's) is none of them and not Pve, whose setup (BattleManager.Init) and end only Pve battles run.
    /// </summary>
    public enum BattleType
    {
        Pve = 1,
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
