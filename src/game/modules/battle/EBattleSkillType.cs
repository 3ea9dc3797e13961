namespace game.modules.battle
{
    /// <summary>
    /// SkillObj.attack_type of the unique (big) skill: 1 common, 2 big, 3 little, 5 other (BattleTool).
    /// </summary>
    public enum EBattleSkillType
    {
        UNIQUE = 2,
    }
}
