namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// Daily activity kinds; the value is the server act_id (config show_ID - 1) and the index into the activity list. The sources give no values for the dungeons: numbered in one order, Null below them;
    /// the challenge entries have no server item and are the act_ids 500-503 that DailyMainItem gives them (tower, team dungeon, star-stone task, world boss), each under its two names.
    /// </summary>
    public enum DailyActivityType
    {
        Null = -1,
        DailyGold,
        DailyGodnessFight,
        VirtualBattle,
        DailyDrift,
        DailyExp,
        CloneFight = 501,
        WorldBoss = 503,
        ClimbingTower = 500,
        StarStone = 502,
        STARSTONETASK = 502,
        TEAMCUSTOMS = 501,
        TEAMTOWER = 500,
        WORLDBOSS = 503,
    }
}
