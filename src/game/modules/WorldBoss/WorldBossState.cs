namespace game.modules.WorldBoss
{
    //枚举，世界BOSS的UI状态
    public enum WorldBossState
    {
        /// <summary>
        /// Null is 0, so an unset state shows the error view.
        /// </summary>
        Null = 0, //错误界面
        WaitingFight = 1, //等待，未打
        FightingNormal = 2, //打，普通怪
        FightingRage = 3, //打，狂暴怪
        /// <summary>
        /// A defeat has two states, one for the normal mode view and one for the rage mode view.
        /// </summary>
        EndVictory = 4, //结束，胜利
        EndDefeatedNormal = 5, //结束，失败（界面：普通模式）
        EndDefeatedRage = 6, //结束，失败（界面：狂暴模式）
        FunctionNotOpen = 7, // the feature is not open yet; the sources give no value

    }
}
