using System.Security.Cryptography;

namespace game.common
{
    /// <summary>
    /// param1 and param2 take their meaning from each member; the indices listed run from 0.
    /// </summary>
    public enum GeneEffectType
    {
        friendDieAddAnger = 1,      // 我方角色死一个，我方怒气增加param1
        enemyDieAddAnger = 2,       // 敌方角色死一个，我方怒气增加param1
        addAngerEveryRound = 3,     // 每回合所有角色怒气增加param1
        attackAddAnger = 4,         // 攻击时，怒气积攒为param1
        addAngerFirstRound = 5,     // 第一回合，雇佣角色怒气为param1
        beAttackAddAnger = 6,       // 每受到1次攻击，怒气增加param1
        hpLackExtraAngerRate = 7,   // 当前生命值低于50%时，怒气积攒比例额外增加param1
        /// <summary>
        /// The career indices are 0 to 5, so 0 means the first career listed, for both param1 and
        /// param2.
        /// </summary>
        careerSuppress = 8,         // 职业压制(param1【0 剑客，1 忍者，2 医者，3 拳师，4 侠客，5 武僧】压制 param2 【0 剑客，1 忍者，2 医者，3 拳师，4 侠客，5 武僧】)
        /// <summary>
        /// param2 is a percentage, so a value of 10 means a rise of 10%.
        /// </summary>
        attributeAddAll = 9,        // 属性（攻击、生命等）提升（param1【0 攻击力提升，1 生命提升，2 速度提升】增幅param2%）所有战斗场景
        attributeAddArena = 10,     // 属性（攻击、生命等）提升（param1【0 攻击力提升，1 生命提升，2 速度提升】增幅param2%）竞技场、天梯
        comboAdd = 11,               // 五连击时所有普攻的伤害增加
        /// <summary>
        /// Attribute bonus: gene_son holds [type, attributeType, fixed, percent]. The sources give no
        /// value; it follows the others.
        /// </summary>
        Attribute = 12,
    }


   
}
