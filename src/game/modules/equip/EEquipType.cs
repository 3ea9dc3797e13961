namespace game.modules.equip
{
    /// <summary>
    /// Values start at 1, so 0 names no equipment slot.
    /// </summary>
    public enum EEquipType
    {
        /// <summary> 武器 </summary>
        Weapon = 1,
        /// <summary> 衣服 </summary>
        Clouthes = 2,
        /// <summary> 鞋 </summary>
        Shoe = 3,
        /// <summary> 勋章 </summary>
        Medal = 4,
        /// <summary> 秘籍 </summary>
        Manual = 5,
        /// <summary> 专属装备 </summary>
        Exclusive = 6
    }
}
