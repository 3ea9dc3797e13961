/*
 * Event-name keys for the VIP module's event bus messages, dispatched and listened to by
 * VipDataManager and the VIP views.
 */
namespace game.modules.vip
{
    /// <summary>
	/// Vip 本地消息常量
	/// </summary>
    public class VipEventManager
    {
        public static string VipEventGotoCharge = "VIP_EVENT_GOTO_CHARGE";
        public static string VipEventGetFreeGift = "VIP_EVENT_GET_FREE_GIFT";
        public static string VipLevelChange = "VIP_LEVEL_CHANGE";
        public static string VipRedDotStateChanged = "VIP_REDDOT_STATE_CHANGED";
    }
}
