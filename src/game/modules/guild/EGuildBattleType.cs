namespace game.modules.guild
{
    /// <summary>
    /// 公会战状态
    /// </summary>
    public enum EGuildBattleType {
        /// <summary>
        /// Members take 0 upward in the order written, so None is 0 and CommanderBattle is 6.
        /// </summary>
        None,//大地图版本后没用到
        /// <summary>
        /// 休息阶段(周六、周日、周1)
        /// </summary>
        Resting,
        /// <summary>
        /// 公会战报名阶段(周二、周三、周四)
        /// </summary>
        SignUp,
        /// <summary>
        /// 备战阶段(周五)
        /// </summary>
        Prepare,
        /// <summary>
        /// 公会战普通战斗阶段（周五，周六）
        /// </summary>
        NormalBattle,
        /// <summary>
        /// 公会战家族战斗阶段（周日）
        /// </summary>
        EliteBattle,
        /// <summary>
        /// 公会战总会长战斗阶段（周日）
        /// </summary>
        CommanderBattle
    }
    
}
