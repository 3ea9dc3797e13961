/*
 * Zero-based skill tree kinds; unlike SkillTreeType it adds haloSkill and starts at 0.
 */
namespace game.modules.Skill
{
    //技能树类型
    public enum TrianSkillType
    {
        bigSkill = 0,
        smallSkill = 1,
        haloSkill=2,
        talentSkill=3
    }
}
