namespace game.modules.guild
{
    //公会战战报排序规则
    public enum BattleReportPageType
    {
        /// <summary>
        /// 最近挑战
        /// </summary>
        NearestReport,
        /// <summary>
        /// 被挑战最多
        /// </summary>
        LastReprot
    }
}
