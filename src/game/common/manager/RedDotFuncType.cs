namespace game.common.manager
{
    //红点枚举
    public enum RedDotFuncType
    {
        DailyTask,//日常任务
        FundTask,//等级基金任务
        MainTask,//主线任务

        SevenDaysTarget,//七日目标
        DrawCard,//抽卡
        ArenaIntegral,//竞技场积分商店
        ArenaRank,//竞技场名次
        TrialAward,//试炼积分
        TeamCustom,

        SwimmingPool,

        TrialEnter,//试炼之门红点
        Welfare,//福利大厅红点
        Achievement,//成就红点
        GuildBattleTask,    //公会战任务红点
        ArenaBattle,//竞技场挑战红点
        AlbumUnLock,//英雄图谱领奖
        AlbumBreak,//突破红点
    }


}
