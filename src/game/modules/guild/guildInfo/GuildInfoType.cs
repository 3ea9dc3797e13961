using MsgPb;

namespace game.modules.guild.guildInfo
{
    /// <summary>
    /// None is the default value 0, the state before any other has been decided.
    /// </summary>
    public enum EExchangeState
    {
        None,
        CanSend,        //可以赠送
        ItemNotEnough,     //缺少材料
        AlreadySend,     //已经赠送
        AlreadyFull,    //已满足
    }

    /// <summary>
    /// Members are implicit from 0; reordering changes stored or compared values.
    /// </summary>
    public enum EBadgeStateType
    {
        AlreadyHave,    //已经拥有
        Lock,           //未解锁
        CanBuy,         //可以购买
    }
}
