namespace game.modules.battle.tournament.view
{
    /// <summary>
    /// 段位枚举
    /// </summary>
    public enum DanGrade
    {
        /// <summary>
        /// None is 0, and the ranks run from 1 to 7 from lowest to highest.
        /// </summary>
        None = 0, // 无
        Bronze = 1, // 青铜
        Silver = 2, // 白银
        Gold = 3, // 黄金
        Platinum = 4, // 铂金
        Diamond = 5, // 钻石
        King = 6, // 王者
        Tale = 7, // 传说
    }
}
