namespace game.modules.guild
{
    public enum EGuildFuncType
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default,
        /// <summary>
        /// 贡献
        /// </summary>
        Contribute,
        /// <summary>
        /// 工会商店
        /// </summary>
        GuildShop,
        /// <summary>
        /// 训练场
        /// </summary>
        TrainningCenter,
        /// <summary>
        /// 升星回馈中心
        /// </summary>
        STRC,
        /// <summary>
        /// 寻宝
        /// </summary>
        Treasure,
        /// <summary>
        /// 工会战
        /// </summary>
        GuildBattle,
        /// <summary>
        /// 成员列表
        /// </summary>
        Member,
        /// <summary>
        /// 日志
        /// </summary>
        Log,
        /// <summary>
        /// 审核列表
        /// </summary>
        Check,
        /// <summary>
        /// 抽奖箱
        /// </summary>
        Lottery,
        /// <summary>
        /// 工会排行
        /// </summary>
        Rank,
        /// <summary>
        /// 公告
        /// </summary>
        Notice,
        /// <summary>
        /// 泡温泉
        /// </summary>
        Pool,
        /// <summary>
        /// 工会兑换
        /// </summary>
        ExChange,
        /// <summary>
        /// 进入场景0楼的界面了
        /// </summary>
        Scene,
        /// <summary>
        /// 工会Boss关卡界面
        /// </summary>
        BossLevel,
        /// <summary>
        /// 公会官衔说明界面
        /// </summary>
        GovernmentOfficial,
        /// <summary>
        /// 公会红包入口界面
        /// </summary>
        RedPacketEnter,
        /// <summary>
        /// 公会红包界面
        /// </summary>
        RedPacketMainView
    }
}
