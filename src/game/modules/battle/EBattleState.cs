namespace game.modules.battle
{
    /// <summary>
    /// BattleProcessControllerBase.State while the ordinary (small-skill) phase runs; 1 is the big-skill phase.
    /// </summary>
    public static class EBattleState
    {
        public const int BATTLE_STATE_PROCESS = 2;
    }
}
