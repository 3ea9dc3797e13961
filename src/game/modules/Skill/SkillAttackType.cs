namespace game.modules.skill
{
    /// <summary>
    /// SkillObj.attack_type values: 1 common, 2 big, 3 little, 5 other (BattleTool).
    /// </summary>
    public enum SkillAttackType
    {
        big = 2,
        little = 3,
    }
}
