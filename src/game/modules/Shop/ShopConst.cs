/*
 * String constants for the shop module. They hold event names, such as
 * PALY_GOODS_REFRESH_ANIMATION, which ShopSeparateView dispatches after a manual refresh, and key
 * strings for last-viewed times.
 */
namespace game.modules.Shop
{
    public class ShopConst
    {
        public const string HIGH_LEVEL_SHOP_STATE_CHANGE = "HIGH_LEVEL_SHOP_STATE_CHANGE";
        public const string PALY_GOODS_REFRESH_ANIMATION = "PALY_GOODS_REFRESH_ANIMATION";
        /// <summary>
        /// 单个商店开启，1个参数，商店类型
        /// </summary>
        public const string SMOE_ONE_SHOP_OPENED = "SHOP_OPENED";

        public const string lastLookedOpenAnimHighShopEndTimeKey = "lastLookedOpenAnimHighShopEndTimeKey";

        /// <summary>
        /// 上次查看高级商店开启提示的时间（秘密商店结束时间）
        /// </summary>
        public const string lastLookedOpenTipsHighShopEndTimeKey = "lastLookedOpenTipsHighShopEndTimeKey";

        public const string lastLookedGreenGuideTimeKey = "lastLookedGreenGuideTimeKey";
    }
}
