/*
 * Battle skill kinds numbered 1 to 5: normal, p2p, summon, aoe, orderDamage.
 */
namespace game.modules.battle
{
    /// <summary>
    /// 技能类型
    /// </summary>
    public enum SkillType
    {
        normal = 1,
        p2p = 2,
        summon = 3,
        aoe = 4,
        orderDamage = 5,
    }
}
