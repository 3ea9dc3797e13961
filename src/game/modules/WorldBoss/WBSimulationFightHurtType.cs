namespace game.modules.WorldBoss
{
    //每个伤害的显示类型
    public enum WBSimulationFightHurtType
    {
        /// <summary>
        /// Values start at 1, so 0 names no hurt type.
        /// </summary>
        Normal = 1, //普通
        Crit = 2, //暴击
        ArmorPenetration = 3, //破防
        StrikeBack = 4, //反击

    }
}
