namespace game.modules.battle
{
    /// <summary>
    /// Phases passed to ChangePhase: 1 big-skill phase, 2 small-skill phase.
    /// </summary>
    public static class BattlePhase
    {
        public const int BigSkill = 1;
        public const int SmallSkill = 2;
    }
}
