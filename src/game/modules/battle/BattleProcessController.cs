namespace game.modules.battle
{
    /// <summary>
    /// Process controller states read against BattleProcessControllerBase.State (0 before the first phase; 1 big-skill phase, 2 small-skill phase).
    /// </summary>
    public static class BattleProcessController
    {
        public enum DASTATE
        {
            PREBATTLE = 0,
        }
    }
}
