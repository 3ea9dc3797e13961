namespace game.modules.battle
{
    /// <summary>
    /// Values of BattleManager.BattleStage set by the PVE process (the other stages are written as numbers: 1 to 9 during setup and 11 on Dispose).
    /// </summary>
    public static class BattleStage
    {
        public const int Standby = 9;
        public const int BattleResult = 10;
    }
}
