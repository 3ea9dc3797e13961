using UnityEngine;
using game.data; 

namespace game.modules.task
{
    /// <summary>
    /// 每日活跃度宝箱状态
    /// </summary>
    public enum EDailyActiveBoxState{
        /// <summary>
        /// Daily activity box state, implicit from 0.
        /// </summary>
        CanNotGet,//刷新但未完成
        CanGet,//领取
        HasGot,//已领取
    }
    /// <summary>
    /// 任务状态（与服务器对应）
    /// </summary>
    public enum ETaskState
    {
        /// <summary>
        /// Starts at 0, unlike the newbie task state, which starts at 1 for the same stages.
        /// </summary>
        EState_Go = 0,     //进行中
        EState_CanAward = 1,    //可以领取
        EState_Finished = 2, //已完成
    }

    /// <summary>
    /// 任务跳转类型
    /// </summary>
    public enum ETaskType
    {
        /// <summary>
        /// Jump targets. 1 to 28 are direct actions, while 1010 and above are count goals grouped
        /// in blocks of ten.
        /// </summary>
        Default = 0,    //默认类型
        HeroUpgrade = 1,    //武将升级
        EquipUpgrade = 2,   //装备升级
        GuildContribute = 3,    //军团贡献
        NomalLevelBattle = 4,  //普通战役
        PVPBattle = 5,  //PVP战斗
        BuyGold = 6,    //购买金币
        EatLunch = 7,   //吃午饭
        EatDinner = 8,   //吃晚饭
        EatSupper = 9,  //吃夜宵
        DrawCard = 10,  //猎魂卡池
        DestroyLab = 11,    //研究所
        Login = 12, //登陆
        FinishiZachIsland = 13,//扎克岛
        UpgradeFighterQuality = 14,//武将进阶
        BuyPhy = 15,//购买体力
        FinishRoadToFame = 16,//关卡之路
        TodayConsume = 17,//满足今日充值data
        EliteCustomFight = 18,//精英副本
        GuildExChange = 19,//军团道具兑换
        SmallMonthCard = 20,//小月卡
        BigMonthCard = 21,//大月卡
        PlayGuildLottery = 22,//参与军团抽奖
        SwimmingParty = 23,//泳裙派对
        Shopping = 24,//购物广场
        EatBreakfast = 25,//吃鲜母之蛋
        HelpGuildTrainning = 26,//协助军团练功
        SSTaskPlayOnce = 27,//和弱智玩家大战6次
        StarStonePray = 28,//每日祈晓
        //等级
        PlayerLevel = 1010,//玩家等级
        FighterCount = 1020, //武将数量
        OwnGreenQualityFighterCount = 1030,//拥有绿色品质的武将个数
        OwnBlueQualityFighterCount = 1031,//拥有蓝色品质的武将个数
        OwnPurpleQualityFighterCount = 1032,//拥有紫色品质的武将个数
        OwnOrangeQualityFighterCount = 1033,//拥有橙色品质的武将个数
        OwnRedQualityFighterCount = 1034,//拥有红色品质的武将个数
        OwnThreeStarFighterCount = 1040,//拥有三星的武将个数
        OwnFourStarFighterCount = 1041,//拥有四星的武将个数
        OwnFiveStarFighterCount = 1042,//拥有五星的武将个数
        OwnSixStarFighterCount = 1043,//拥有六星的武将个数
        OwnSevenStarFighterCount = 1044,//拥有七星的武将个数
        ActivateFiveGreenSuitCount = 1050,//激活5件绿色套装的个数
        ActivateFiveBlueSuitCount = 1051,//激活5件蓝色套装的个数
        ActivateFivePurpleSuitCount = 1052,//激活5件紫色套装的个数
        ActivateFiveOrangeSuitCount = 1053,//激活5件橙色套装的个数
        ActivateFiveRedSuitCount = 1054,//激活5件红色套装的个数
        FinishNormalCustomCount = 1060, //完成的普通副本数量
        FinishEliteCustomCount = 1070, //完成的精英副本数量
        OwnFriendsCount = 1080,//拥有的好友数量
        AwakenFighter = 1090,//将一名武将觉醒
        JoinGuild = 1100,//加入一个军团
        HaveAWorldChat = 1110,//主界面任意界面进行**聊天
        CreateOneChip = 1120,//生成一个**碎片
        BuySomethingInGeneralShop = 1130,//在**商城购买任意1个物品
        UpgradeFighterEquipOneStarCount = 1140,//强化武将装备达到1星的数量
        UpgradeFighterEquipTwoStarCount = 1141,//强化武将装备达到2星的数量
        UpgradeFighterEquipThreeStarCount = 1142,//强化武将装备达到3星的数量
        UpgradeFighterEquipFourStarCount = 1143,//强化武将装备达到4星的数量
        UpgradeFighterEquipFiveStarCount = 1144,//强化武将装备达到5星的数量

        OwnFourStarSSCount = 1310, //拥有4星神契数量

        OwnFiveStarSSCount = 1410, //拥有5星神契数量

        OwnSixStarSSCount = 1510, //拥有6星神契数量

        AttackHeroPhotoGrade = 1610, //玩家攻击值 用于上传头像

        DefenseHeroPhotoGrade = 1710, //玩家防御值 用于上传头像

        AassistHeroPhotoGrade = 1810, //玩家辅助值 用于上传头像

        ControlHeroPhotoGrade = 1910, //玩家控制值 用于上传头像

        ManHeroPhotoGrade = 2010, //主角属性男 用于上传头像

        WomanHeroPhotoGrade = 2110, //主角属性女 用于上传头像

        /// <summary>
        /// Values 9999 and 10000 stand apart from both the low and the block ranges.
        /// </summary>
        FundActivity = 9999, //达成活动开放条件

        Exploit = 10000,//功勋
    }

    /// <summary>
    /// 任务类型
    /// </summary>
    public enum TaskType{
        /// <summary>
        /// Task categories, numbered from 1.
        /// </summary>
        Daily = 1,              //每日任务
        Main = 2,               //主线任务
        Fund = 3,               //达成任务
        GuildSeasonAward = 4,   //军团赛季奖励发放
    }

}
