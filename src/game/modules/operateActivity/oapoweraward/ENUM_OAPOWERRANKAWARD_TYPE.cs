namespace game.modules.operateactivity.oapoweraward
{
    /// <summary>
    /// 战力排行奖励标签类型
    /// </summary>
    public enum ENUM_OAPOWERRANKAWARD_TYPE
    {
        /// <summary>
        /// Tab on the power-ranking reward page, implicit from 0 in the order shown.
        /// </summary>
        ENUM_OAPOWERRANKAWARD_TYPE_RANK,//排行
        ENUM_OAPOWERRANKAWARD_TYPE_POWER,//战力
        ENUM_OAPOWERRANKAWARD_TYPE_RANK_AWARD,//排行奖励
        ENUM_OAPOWERRANKAWARD_TYPE_CHARA_INTRO,//角色介绍
    }
}
