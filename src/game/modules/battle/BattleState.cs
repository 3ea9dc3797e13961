namespace game.modules.battle
{
    /// <summary>
    /// BattleProcessControllerBase.State while the ordinary (small-skill) phase runs; 1 is the big-skill phase.
    /// </summary>
    public static class BattleState
    {
        public const int BATTLING = 2;
    }
}
