namespace game.common
{
    /// <summary>
    /// 工会Boss等级的挑战界面的资源条类型
    /// </summary>
    public enum ResourceBarType
    {
        /// <summary>
        /// kong is 0, which is the default.
        /// </summary>
        kong = 0,
        normal = 1,
        time = 2,   //限时活动
        sociaty = 3,
        pvp = 4,
        tower = 5,
        skill = 6,
        operateActivity = 7, //运营活动专属资源条 金币钻石体力饱食度
        starstone = 8,  //星石资源条

    }
}
