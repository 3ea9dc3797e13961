namespace game.modules.guild
{
    /// <summary>
    /// 工会战防守职位
    /// </summary>
    public enum EGuildBattlePosType
    {
        /// <summary>
        /// 无职位
        /// </summary>
        No,    
        /// <summary>
        /// 士兵
        /// </summary>
        Soldier,  
        /// <summary>
        /// 协作长
        /// </summary>
        Captain,
        /// <summary>
        /// 总会长
        /// </summary>
        Commander,
    }
}
