namespace game.modules.gamemain
{
    public enum MainViewRedDotType
    {
        /// <summary>
        /// Values 6 and 7 are not used, and the list ends at 17.
        /// </summary>
        FriendRedDot = 1,//好友申请红点
        EmailRedDot = 2,//邮件红点
        BattleTeamRedDot = 3,//布阵红点
        ChatlRedDot=4,//聊天红点
        SupplyRedDot = 5,//补给红点
        JingJiRedDot=8,//竞技场红点
        TrialRedDot=9,//试练之门红点
        ShopRedDot = 10,//商店红点
        OperateActivity = 11, //运营活动红点
        OADailyGoals = 12,              //运营活动--每日目标
        BagRedDot = 13,//背包红点
        SevenTarget = 14, //七日目标
        FortuneCat = 15,    //招财猫
        DailyActivityRedDot=16,//日常活动红点
        LimitTimeScoreRedDot = 17,//限时活动红点
    }
}
