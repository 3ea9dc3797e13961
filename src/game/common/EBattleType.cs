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
        Guide,      // the guide battle
        Sequence,   // the sources give these two no place; they follow the others
    }

}
