namespace game.modules.equip
{
    // 升级操作类型枚举
    public enum LevelUpType
    {
        /// <summary>
        /// OnlyLevelUp is 0, which is the default.
        /// </summary>
        OnlyLevelUp = 0,    // 纯升级
        BuyAndLevelUp = 1,  // 购买并升级
    }
}
