/*
 * Three skill trees numbered 1 to 3: big skill, small skill, talent.
 */
namespace game.modules.Skill
{
    //技能三个树类型
    public enum SkillTreeType
    {
        BigSkill = 1,
        SmallSkill = 2,
        Talent = 3
    }
}
