namespace game.modules.ranking
{
    /// <summary>
    /// 排行榜标签大类
    /// </summary>
    public enum RANKING_PAGE_LABEL_TYPE
    {
        /// <summary>
        /// Top-level ranking tabs. The trailing MAX equals the tab count (4) and can bound arrays
        /// or loops.
        /// </summary>
        ENUM_RANKING_PAGE_LABEL_TYPE_ZDL,  // 战力榜
        ENUM_RANKING_PAGE_LABEL_TYPE_JJ,   // 竞技
        ENUM_RANKING_PAGE_LABEL_TYPE_WJ,   // 武将
        ENUM_RANKING_PAGE_LABEL_TYPE_GH,   // 公会
        /// <summary>
        /// Keep this member last so its value stays equal to the number of tabs.
        /// </summary>
        ENUM_RANKING_PAGE_LABEL_TYPE_MAX   // 最大值
    }

    /// <summary>
    /// 排行榜标签-子标签类
    /// </summary>
    public enum RANKING_SUB_PAGE_LABEL_TYPE
    {
        /// <summary>
        /// Player sub-tabs come first, followed by the guild sub-tabs.
        /// </summary>
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_XD,//玩家等级
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_QY,//玩家权益
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GDJ,//关底计
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_JJC,//竞技场
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GDZBS,//关底争霸赛
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_ZJSL,//章节评分
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_DJ,//段位榜
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GDJSL,//关底计胜利

        //**军团排行榜*///
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHZDL, //军团战斗力
        /// <summary>
        /// Guild sub-tabs follow the player sub-tabs, so their values continue from 8.
        /// </summary>
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHDJ,  //军团等级
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHZJF, //军团总积分

        /// <summary>
        /// Keep this member last; its value (11) is the sub-tab count.
        /// </summary>
        ENUM_RANKING_SUB_PAGE_LABEL_TYPE_MAX, // 最大值
    }

}
