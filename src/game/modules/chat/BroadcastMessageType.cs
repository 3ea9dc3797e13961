/*
 * Origin of a broadcast; SystemTrigger is zero, so it is the default.
 */
namespace game.modules.chat
{
    public enum BroadcastMessageType
    {
        SystemTrigger=0,   //系统触发的广播信息
        GMMessage=1,       //GM命令的广播信息
    }
}
