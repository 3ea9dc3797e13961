namespace game.common.effect
{
    /// <summary>
    /// SkillObj.attack_type values that pick a fashion's skill effect: 2 the unique (big) skill,
    /// 3 the small skill (1 common, 5 other; BattleTool). ultimateSkill is the other big-phase
    /// type, 4.
    /// </summary>
    public enum SkillEffectType
    {
        uniqueSkill = 2,
        minSkill = 3,
        ultimateSkill = 4,
    }
}
