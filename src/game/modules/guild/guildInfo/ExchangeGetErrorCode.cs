/*
 * Result codes for an exchange request: 0 is success, and every other value names one failure.
 */
namespace game.modules.guild.guildinfo
{
	public enum ExchangeGetErrorCode{
		Succeed = 0,
		Inexistence = 1,                //兑换单不存在
		ChanceNotEnough = 2,            //求取次数为0
		HeroInexistence = 3,            //武将不在配置表中
		QualityInexistence = 4,         //武将品质不在配置表中
	}
}
