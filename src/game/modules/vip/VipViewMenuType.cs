/*
 * The two VIP view menu tabs, implicitly 0 and 1 in declaration order.
 */
namespace game.modules.vip
{
	public enum VipViewMenuType
	{
		VIP_VIEW_MENU_TYPE_CHARGE,
		VIP_VIEW_MENU_TYPE_VIP
	}
}
