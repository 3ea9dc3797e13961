namespace Assets.Scripts.lib.superFunction
{
    /// <summary>
    /// The side that attacks, as BattleProcessControllerBase.SideAttack holds it (0 while one of
    /// our own seats acts, 1 for the enemy's).
    /// </summary>
    public enum SIDE_FIRST
    {
        HERO_FIRST = 0,
        MONSTER_FIRST = 1,
    }
}
