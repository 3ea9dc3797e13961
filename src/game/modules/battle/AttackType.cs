namespace game.modules.battle
{
    /// <summary>
    /// 攻击类型 
    /// </summary>
    public enum AttackType
    {
        /// <summary>
        /// hasAttack is 0, a general flag listed ahead of the specific attack kinds.
        /// </summary>
        hasAttack = 0, //有伤害
        normal = 1, //普通攻击
        big_skill = 2, //大招
        small_skill = 3, //小技能
        double_skill = 4, //合技
        hold_skill = 5 ,//蓄力攻击
    }
}
