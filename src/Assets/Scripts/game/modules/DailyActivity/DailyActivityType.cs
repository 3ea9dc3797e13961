namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// Daily activity kinds; the value is the server act_id (config show_ID - 1) and the index into the activity list. The sources give no values: numbered in one order, Null below them.
    /// </summary>
    public enum DailyActivityType
    {
        Null = -1,
        DailyGold,
        DailyGodnessFight,
        VirtualBattle,
        DailyDrift,
        DailyExp,
        CloneFight,
        WorldBoss,
        ClimbingTower,
        StarStone,
        STARSTONETASK,
        TEAMCUSTOMS,
        TEAMTOWER,
        WORLDBOSS,
    }
}
