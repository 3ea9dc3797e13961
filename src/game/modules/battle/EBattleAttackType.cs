namespace game.modules.battle
{
    /// <summary>
    /// Values of BaseRoleData.backAttackType (0 = no back attack; 1 and 3 are set as numbers).
    /// </summary>
    public static class EBattleAttackType
    {
        public const int ENone = 0;
    }
}
