namespace game.modules.WorldBoss
{
    //奖励状态
    public enum WorldBossAwardState
    {
        /// <summary>
        /// No explicit values are given, so CanGet is 0 and is the default.
        /// </summary>
        CanGet, //可以领取
        UnFinish, //未达成
        AlreadyGet, //已领取

    }
}
