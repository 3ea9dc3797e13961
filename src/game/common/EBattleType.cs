namespace game.common
{
    /// <summary>
    /// No explicit values are given, so members take 0 upward in the order written, and inserting
    /// one shifts every later value.
    /// </summary>
    public enum EBattleType
    {
        PVE,	//打怪
        PVP,	//抢夺pvp
        PVT,    //抢夺寻宝
        Treasure,//挖矿
        FriendFight,
        Ladder,//天梯挑战
        GuildBattle,//公会战
        SSAttackReport,//星石攻防

        WorldBoss,//世界BOSS
        // The client-played battle (campaign and the other levels BattleLoadingView starts as PVE) stands under these two
        // names too: the result screen (MaveStop), the client-battle check and the lose view's way back name it so.
        Guide = PVE,
        Sequence = PVE,
    }

}
