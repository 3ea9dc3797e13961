namespace game.modules.equip
{
    // 装备界面的3个TabType
    public enum EquipViewTabType
    {
        /// <summary> 默认 装备与英雄 </summary>
        Default,
        /// <summary> 品阶改造与强化 </summary>
        Upgrade,
        /// <summary> 装备觉醒 </summary>
        Awaken,
    }
}
