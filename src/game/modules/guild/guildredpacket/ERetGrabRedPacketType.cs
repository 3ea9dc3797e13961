/*
 * Outcomes of grabbing a red packet, numbered 0 to 3 in declaration order.
 */
namespace game.modules.guild.guildredpacket
{
	public enum ERetGrabRedPacketType
	{
        Success,                //抢红包成功
        Failed,                 //抢红包失败
        NotEnoughTimes,         //次数不够
        SystemNotEnoughTimes,   //系统次数不够
	}
}
