namespace game.common
{
    /// <summary>
    /// Values are grouped in blocks, but the block headings do not always match the members beneath
    /// them, so go by the numbers.
    /// </summary>
    public enum EFuncUnlockType{

        //队伍系统-------------10100
        FuncTeam = 10100,
        FuncTeamPotency = 10101,
        FuncTheGloryOfTheTemple = 10102,
        FuncMartialPractice = 10103,

        FuncAchievement = 10104,//成就
        FuncAlbum = 10105,//图谱

        //角色养成 10200
        FuncRole = 10200,

        FuncCharacterCultivate = 10211,//角色养成入口

        /// <summary>
        /// FuncUpgradeLevel is numbered 10210 even though it is listed before 10201, so sorting by
        /// value does not follow the order written here.
        /// </summary>
        FuncUpgradeLevel = 10210,//升级
        FuncTheGradeBreakThrough = 10201,//进阶
        FuncUpgradeStar = 10202,//升星

        FuncFetter = 10214,//羁绊

        //技能
        FuncSkill = 10203,
        SkillSmallSkill = 10230,
        SkillTalent = 10231,

        //基因改造
        FuncGene = 10204,

        //觉醒
        FuncAwaken = 10213,

        //装备系统
        FuncEquipCultivate = 10212,//装备系统入口，

        /// <summary>
        /// The comments on these two members name each other, so check the value in use rather than
        /// the name.
        /// </summary>
        FuncEquipQualityUpgrade = 10215,//装备进阶(FuncEquipIntensifye)
        FuncEquipIntensifye = 10205,//装备强化(FuncEquipQualityUpgrade)

        FuncEquipAwaken = 10206,//装备觉醒

        FuncEquipmedal = 10207,//装备徽章
        FuncEquipManual = 10208,//装备秘籍
        FuncExclusive = 10209,//专属装备


        //星运
        FuncXingYun = 10216,
        /// <summary>
        /// The six slot values are consecutive from 10217, so slot n is 10216 + n; for example,
        /// slot 3 is 10219.
        /// </summary>
        FuncXingYunSlot1 = 10217,
        FuncXingYunSlot2 = 10218,
        FuncXingYunSlot3 = 10219,
        FuncXingYunSlot4 = 10220,
        FuncXingYunSlot5 = 10221,
        FuncXingYunSlot6 = 10222,

        //布阵出战部队
        FuncSetTacticalDeploymentOfTroops = 10300,

        //上阵
        FuncGoIntoBattleOne = 10301,//前排上阵一
        FuncGoIntoBattleTwo = 10302,//前排上阵二
        FuncGoIntoBattleThree = 10303,//前排上阵三
        FuncGoIntoBattleFour = 10304,//后排上阵一
        FuncGoIntoBattleFive = 10305,//后排上阵二
        FuncGoIntoBattleSix = 10306,//后排上阵三

        FuncChgHeroGoIntoBattle = 10310,//更换上阵

        //抽卡
        FuncDrawCards = 10400,
        FuncTravel = 10401,//游历



        //装备研发
        FuncEquipDevelopment = 10402,

        FuncStarStone = 10403,//星石系统

        //商店--------------10500
        FuncShop = 10500,

        FuncGeneralShop = 10501,//普通商店
        FuncTrialShop = 10502,//试炼商店
        FuncGuildShop = 10503,//公会商店
        FuncArenaShop = 10504,//竞技场商店
        //背包-------------10600   
        FuncBackpack = 10600,


        //任务-------------10700
        FuncTask = 10700,
        FuncMainTask = 10701,//主线任务
        FuncDailyTask = 10702,//日常任务

        FuncGuild = 10800,//公会


        //竞技功能-----10900
        FuncAthletics = 10900,
        FuncArena = 10901,  //竞技场 
        FuncDestroyLab = 10902,     //破坏实验室
        FuncAlmostFamous = 10903,
        FuncDWAChampionship = 10904,   //DWA锦标赛,跨服竞技场
        FuncGuildBattle = 10905,   //公会战

        //活动-------------11000
        FuncActivity = 11000,
        FuncActivityLevel = 11007,
        FuncZhaKeIslandGold = 11001,   //日常活动，砸壳岛的黄金
        FuncAttackLab = 11002,     //日常活动，攻击实验室
        FuncGoddessFight = 11003,   //日常活动，女神之战
        FuncVitualFight = 11004,   //日常活动，虚拟对决
        FuncPoolParty = 11005,     //日常活动，女神之战
        FuncSurfingInTheSlide = 11006,     //日常活动，冲浪海啦啦

        
        //关卡-------------11100
        FuncLevel = 11100,
        FuncNormalLevel = 11101,
        FuncEliteLevel = 11102,
        FunNightMareLevel = 11103,  //梦魇

        //公告-------------11200
        FuncPublicAnnouncement = 11200,

        //系统设置---------11300
        FuncSystemSet = 11300,

        //聊天-------------11400
        FuncChat = 11400,

        /// <summary>
        /// These sit at block bases 11500, 11600 and 11700 and have no sub-entries of their own.
        /// </summary>
        FuncPrivateChat = 11500,    //私聊

        FuncFriend = 11600,   //好友

        FuncMail = 11700,   //邮件

        FuncRankingList = 11800,

        FuncMopUp = 11801,  //扫荡
  
        FuncSignIn = 11900,   //签到

        FuncStarStoneTask = 11901,   //星石任务

        FuncWorldBoss = 11904,   //世界BOSS

        FuncDesignation = 12000, //头衔

        FuncCharge = 12100,   //充值排序字段

        FuncVip = 12101,  //VIP

        FuncNoviceGuide = 12200,   //新手引导

        FuncWYBQ = 13101,

        FuncShare = 13201,

        FuncTodayActivity = 13301,

        /// <summary>
        /// These three lie inside the 20100 operations block but are written ahead of its heading.
        /// </summary>
        FuncFirstCharge = 20108,   //首充

        FuncOAFortuneCat = 20107,  //招财猫

        FuncActivityArrow = 20126, //射击小游戏

        //运营操作子系统-------------20100
        FuncSevenDayTarget = 20100,   //七日目标
        FuncSevenDaySignIn = 20101,   //七日签到
        FuncOperateTheActivity = 20102,    //运营活动(废弃)
        FuncConstructionOfWelfare = 20103,     //福利大厅
        FuncDailyGoals = 20104,    //每日目标
        FuncOAOnlineReward = 20105,    //在线奖励
        FuncOAPowerRankReward = 20106,     //战力奖励
        FuncActivityRecruitHeroAward = 20111,  //招募英雄奖励
        FuncActivitySale = 20112,  //限时折扣
        FuncActivityPhySale = 20113,   //体力商店
        FuncActivityOnceRecharge = 20114,  //累计充值
        FuncActivityDrawCard = 20115,  //英雄寻访
        FuncActivityDailyRecharge = 20116, //每日充值
        FuncActivityLevelFund = 20117, //等级基金
        FuncActivityGiveMomiji = 20118,    //开服送枫
        FuncActivityGiveAyane = 20119, //开服送绫
        FuncActivityGiveHayabusa = 20120,  //开服送隼人
        FuncActivityWordDrop = 20121,  //英雄掉落
        FuncActivityTimeLimitSell = 20122,     //限时英雄折扣
        FuncActivityPhysicalExchange = 20123,     //体力兑换
        FuncActivityAwardWithFinishCondition = 20124, //激活有奖
        FuncActivitySmashEggs = 20125, //砸蛋
        FuncActivity7DaysFes = 20127, //七日活动


        //G间区别------------------30100
        //G间主页
        JGameMain = 30101,

        //角色信息界面--------------30200
        JUserInfo = 30201,

        //系统设置界面--------------30200
        JSystemSettings = 30202,

        //背景设置界面--------------30200
        JSceneSettings = 30203,

        //布阵出征-----------------30300
        JTeamMain = 30301,//布阵出征界面
        JTeamGiftFormationUpgrade = 30302,//布阵奖励之阵法升级
        JTeamGiftJobsRestrain = 30303,//布阵奖励之职业克制
        JTeamGiftJobsEvolution = 30304,//布阵奖励之职业进化

        JHallOfGloryMain = 30305,//武神殿界面
        JHallOfGloryBudoTeam = 30306,//杀破狼队伍

        //武馆
        JMartialPracticeCombatSkill = 30307,//战斗技能
        JMartialPracticeKarate = 30308,//空手道
        JMartialPracticNinjutsu = 30309,//忍术
        JMartialPracticBajiquan = 30310,//拳击
        JMartialPracticShadowboxing = 30311,//太极拳
       

        //成就-----------------------------

        JAchievement = 31701,//成就系统

        //角色养成界面--------------30300
        JFighterList = 30401,//角色界面

        JFighterLevelCultivate = 30402,//角色等级培养界面
        JFighterDanCultivate = 30403,//角色段位培养界面
        JFighterStarCultivate = 30404,//角色星级培养界面
        JFighterFetter = 30405,//角色羁绊界面
        JFighterGene = 30406,//基因改造界面
        JFighterWaken = 30407,//角色觉醒界面
        JFighterAndEquip = 30503,//装备界面
        JFighterSkill = 30504,//技能详情显示界面
        JFighterDetail = 30505,//英雄详情
        JHeroRebirth = 30506,//转生

        JEquipUpgrade = 30501,//装备进阶界面
        JEquipAwaken = 30502,//装备觉醒界面

        JDrawCard = 30601,//抽卡界面

        //商店----------------------40700
        JGeneralShop = 30701,//普通商店
        JTrialShop = 30702,//试炼商店
        JGuildShop = 30703,//公会商店
        JAreaShop = 30704,//竞技场商店
        JGuildTradeShop = 30705,//公会贸易所
        JChipShop = 30706, // 碎片商店
        JDWAChampionshipShop = 30707, //dwa锦标赛商店
        JGuildWarShop = 30708, //公会战勋章商店
        //背包界面------------------30500
        JBag = 30801, //背包界面

        //任务界面------------------30700
        JDailyTask = 30901,//每日任务界面

        //公会界面------------------30800
        JGuildMain = 31001,//公会首页
        JGuildInfo = 31002,//帮会信息
        JGuildNotice = 31003,//帮会公告
        JGuildSTRC= 31004,//星石任务面板
        JGuildTrainning = 31005,//训练场
        JGuildBar = 31006,//工会酒吧
        JGuildWharf = 31007,//温泉池
        JGuildRank = 31008,//排行榜
        JGuildList = 31009,//公会列表
        JGuildContribute = 31010,//帮会捐献
        JGuildExChange = 31011,//帮会兑换
        JGuildLog = 31012,//势力日志
        JGuildCheck = 31013,//势力申请
        JGuildMember = 31014,//势力成员
        JGuildBossLevel = 31015,//游戏关卡                
        JGuildSwimmingPool = 31016,//泳池
        JGuildGovernmentOfficial = 31017,//官衔说明界面
        JGuildRedPacketEnter = 31018,//红包入口界面
        JGuildRedPacketMain = 31019,//红包界面

        //竞技界面------------------30900
        JAthleticsMain = 31101,//竞技场首页
        JArenaMain = 31102,//竞技场
        JDestroyLabMain = 31103, //破坏实验室
        JDWAChampionship = 31104, //DWA锦标赛

        //副本界面------------------31200
        JNormalCustomMain = 31201,//普通副本章节
        JNormalCustomInfo = 31202,//普通副本信息
        JEliteCustomMain = 31203,//精英副本章节
        JEliteCustomInfo = 31204,//精英副本信息

        //聊天界面------------------31300
        JChat = 31301,

        //邮件界面------------------31400
        JMail = 31401,

        //好友界面------------------31500
        JFriend = 31501,

        //布阵界面------------------31600
        JEmbattle = 31601,
        // Unlocks of the six lineup positions, consecutive (EmbattleDataManager adds the slot
        // index to the first); the sources give no ids, these follow JEmbattle.
        Formation_Pos_1_Open = 31611,
        Formation_Pos_2_Open = 31612,
        Formation_Pos_3_Open = 31613,
        Formation_Pos_4_Open = 31614,
        Formation_Pos_5_Open = 31615,
        Formation_Pos_6_Open = 31616,

        //宝箱界面------------------31700
        JChests = 31801,

        // 碎片兑换
        JChipExchange = 31802,

        //官衔界面------------------31800
        JRoadToFame = 31901,
        JDesignation = 32001,

        //签到界面------------------31900
        JSignIn = 32101,


        //排行榜界面-----------------31901
        JTotalRank = 32201,

        //日常活动判题---------32300
        JDailyActivityGoddessFight = 32301,//女神对决
        JDailyActivityZachIslandRobMoney = 32302,//砸壳夺金
        JDailyActivitySwimmingParty = 32303,//泳池派对
        JDailyActivityVirtualFight = 32304,//虚拟对决
        JDailyActivitySurfingInTheSlide = 32305,//冲浪上坡
        JDailyActivityAttackLab = 32306,//攻击实验室

        //女神对决------------------32400
        JGoddessFight = 32401,//女神之战꞉主界面
        JGoddessFightWithNormalMode = 32402,//女神之战 簡単モード
        JGoddessFightWithDifficultMode = 32403,//女神之战 難しいモード
        JGoddessFightWithNightmareMode = 32404,//女神之战 悪夢モード
        JGoddessFightWithHellMode = 32405,//女神之战 地獄モード
        JGoddessFightWithDeathMode = 32406,//女神之战 死んでモード

        //砸壳抢金------------------32500
        JZachIslandRobMoney = 32501,//砸壳抢金꞉主界面
        JZachIslandRobMoneyWithNormalMode = 32502,//砸壳抢金 簡単モード
        JZachIslandRobMoneyWithDifficultMode = 32503,//砸壳抢金　難しいモード
        JZachIslandRobMoneyWithNightmareMode = 32504,//砸壳抢金　悪夢モード
        JZachIslandRobMoneyWithHellMode = 32505,//砸壳抢金　地獄モード
        JZachIslandRobMoneyWithDeathMode = 32506,//砸壳抢金　死んでモード

        //泳池派对------------------32600
        JSwimmingPartySimpleMode = 32601,//泳池派对　簡単モード
        JSwimmingPartyNormalMode = 32602,//泳池派对　普通モード
        JSwimmingPartyDifficultMode = 32603,//泳池派对　難しいモード
        JSwimmingPartyNightmareMode = 32604,//泳池派对　悪夢モード
        JSwimmingPartyHellMode = 32605,//泳池派对　地獄モード
        JSwimmingPartyDeathMode = 32606,//泳池派对　死んでモード

        //虚拟对决------------------32700
        JVirtualFight = 32701,//虚拟对决：主页面
        JVirtualFightWithNormalMode = 32702,//虚拟对决　簡単モード
        JVirtualFightWithDifficultMode = 32703,//虚拟对决　難しいモード
        JVirtualFightWithNightmareMode = 32704,//虚拟对决　悪夢モード
        JVirtualFightWithHellMode = 32705,//虚拟对决　地獄モード
        JVirtualFightWithDeathMode = 32706,//虚拟对决　死んでモード

        //冲浪上坡------------------32800
        JSurfingInTheSlideWithSimpleMode = 32801,//冲浪上坡　簡単モード
        JSurfingInTheSlideWithNormalMode = 32802,//冲浪上坡　普通モード
        JSurfingInTheSlideWithDifficultMode = 32803,//冲浪上坡　難しいモード
        JSurfingInTheSlideWithNightmareMode = 32804,//冲浪上坡　悪夢モード
        JSurfingInTheSlideWithHellMode = 32805,//冲浪上坡　地獄モード
        JSurfingInTheSlideWithDeathMode = 32806,//冲浪上坡　死んでモード

        //攻击实验室------------------32900
        JAttackLab = 32901,//攻击实验室：主界面
        JAttackLabNormalMode = 32902,//攻击实验室　普通モード
        JAttackLabDifficultMode = 32903,//攻击实验室　難しいモード
        JAttackLabNightmareMode = 32904,//攻击实验室　悪夢モード
        JAttackLabHellMode = 32905,//攻击实验室　地獄モード
        JAttackLabDeathMode = 32906,//攻击实验室　死んでモード
        
        //50001-----------------------------
        JAddGold = 33001,//G
        JAddPhy = 33002,//体力

        //等级基金
        JSevenDayTarget = 33101,//7天audit
        JForceRankToAwardOfRank = 33102,//势力排名奖励
        JForceRankToAwardOfForce = 33103,//势力奖励
        JForceRankToRankPage = 33104,//势力排行榜
        JForceRankToHeroIntruducePage = 33105,//势力英雄推广页面
        JSevenDaySignIn = 33106,//7日签到

        //vip
        JVipView01 = 33201,
        JVipView02 = 33202,
        JVipView03 = 33203,
        JVipView04 = 33204,
        JVipView05 = 33205,
        JVipView06 = 33206,
        JVipView07 = 33207,
        JVipView08 = 33208,
        JVipView09 = 33209,
        JVipView10 = 33210,
        JVipView11 = 33211,
        JVipView12 = 33212,
        JVipView13 = 33213,
        JVipView14 = 33214,
        JVipView15 = 33215,
        JVipView16 = 33216,
        JVipView17 = 33217,
        JVipView18 = 33218,

        //充值
        JChargeView = 33301,

        //活动 44000
        JActivityMonthCard = 33401,

        //OA
        //七日签到
        JOASevenDaysSign = 33501,
        JOALowVip = 33601,
        JOAHighVip = 33701,

        //图谱
        JAlbum = 33801,

        //射击小游戏
        JActivityArrow = 33901,

        //星石
        JStarStoneView=34001,
        JStarStoneExchangeView=34002,
        JStarStoneTaskView = 34101,
        JGame2048View = 34201,

        //世界BOSS
        JWorldBossView =35101,

        //擂台赛
        JTournamentView = 11905,

        //-------------END
    }
}
