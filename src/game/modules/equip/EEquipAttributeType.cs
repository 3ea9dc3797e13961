namespace game.modules.equip
{
    // 装备属性类型
    public enum EEquipAttributeType
    {
        /// <summary>
        /// Absolute attributes are 101 to 103 and percentage attributes are 104 and 105.
        /// </summary>
        Absolute_Attack = 101,  // 绝对攻击
        Absolute_Defence = 102, // 绝对防御
        Absolute_HP = 103,  // 绝对生命

        Percent_Attack = 104,   // 百分比攻击
        Percent_HP = 105, // 百分比生命
    }
}
