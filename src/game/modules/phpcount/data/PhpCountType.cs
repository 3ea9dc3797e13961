namespace game.modules.phpcount.data{
    /// <summary>
    /// Event ids sent to the statistics endpoint. The numbers are explicit, and 12 is skipped
    /// between openBox and dailyMission.
    /// </summary>
    public enum PhpCountType{
        /// <summary>
        /// Register is 1, so a default of 0 maps to no event.
        /// </summary>
        register = 1,//注册
        login = 2,//登陆
        guidance = 3,//新手引导
        points = 4,//普通关卡通关
        mission = 5,//引导任务
        level = 6,//等级
        addhero = 7,//武将
        buy = 8,//购买
        shopRefresh = 9,//商店神秘范围刷新
        drawCard = 10,//抽卡
        openBox = 11,//开宝箱
        dailyMission = 13,//日常任务
        towerFight = 14,//爬塔
        pvpFight = 15,//PVP
        firstAction = 16,//首次活跃点
        teamTalent = 17,//组队天赋
        martialArt = 18,//武术修炼
        diamondCost = 19,//钻石消耗
        towerOpenBox = 20,//爬塔宝箱
        towerBuff = 21,//爬塔每五层加成
        pvpFightRefresh = 22,//pvp挑战刷新
        martialArtResult = 23,//武术修炼结束
        guideDevote = 24,//军团贡献新手引导
        beerShake = 25,//摇啤酒
        trainBuy = 26,//培训花费钻石
        guideTrain = 27,//加速培训新手引导
        wharfTreasure = 28,//码头寻宝结果
        treasureReward = 29,//宝箱奖励结果
        bossFight = 30, //挑战boss,
        requirePiece = 31,//求取兑换碎片
        sendPiece = 32,//赠送兑换碎片
        guildFight = 33,//军团攻防
        guildBoss = 34,//军团Boss
        /// <summary>
        /// Sends a client error log rather than a gameplay event.
        /// </summary>
        sendErrorLog = 35,//发送客户端错误日志
        dartPoints = 36,//飞镖点数
        stonePray = 37,//每日祈晓
        stoneEnhance = 38,//强化
        stoneBreak = 39,//突破
        stoneTask = 40,//每日任务
        stoneHelp = 41,//求助
        stoneTrick = 42,//试探
        stoneRetort = 43,//反击
        stoneTaskRefresh = 44,//刷新
        stoneScroll = 45,//购买食意符
        globeBoss = 46,//世界BOSS
        battleError = 47,//战斗判定错误
        discountActivity = 48,//折扣活动
        weekDiscount = 49,//惊喜专卖
        vipBag = 50,//vip礼包
        limitBag = 51,//限购礼包
        itemExchange = 52,//物品兑换
        ladderBet = 53,//竞猜
        diamondChange = 54,//钻石变更
        TounamentResult = 55,//比武自动战斗结果
        vipChange = 56,//vip等级发生变更
        heroCount = 57,//玩家获得的武将总数发生变更时
        /// <summary>
        /// Performance samples use the same id scheme as gameplay events.
        /// </summary>
        performanceAnalyze = 58,//性能统计
        reedomCode = 59, // 领取兑换码
        FASHION = 60,//时装购买
    }

    /// <summary>
    /// 推送接口返回码
    /// </summary>
    public enum RetNotificationCode{
        /// <summary>
        /// Return code from the push service; 0 means success.
        /// </summary>
        Succeed = 0,//推送服务成功
        DeviceError = 1,//device_id参数错误
        ChannelError = 2,//channel_id参数错误
        ServerError = 3,//服务器服务器错误
        NoData = 4,//没有数据
    }
}
