/*
 * Numbering differs from DamageType: here backBlood is 1, but DamageType.BackBlood is 5.
 */
namespace game.common
{
    //伤害的类型，用于播动画。普通伤害，反弹伤害，出血伤害，回血伤害
    public enum PvpDamageType
    {
        normal = 0,
        backBlood = 1,
        reDamage = 2,
        outBlood = 3,
    }

}
