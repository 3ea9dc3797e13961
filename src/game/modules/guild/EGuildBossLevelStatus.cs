namespace game.modules.guild
{
    public enum EGuildBossLevelStatus
    {
        Lock,//锁住了
        IsWorking,//进入进程
        Finish//已通过
    }
}
