/*
 * Event key strings, each equal to its field name. FashionManager dispatches the three _CHG keys
 * through EventBus, so listeners must subscribe with these same strings.
 */
using UnityEngine;

namespace game.modules.fashion
{
    public static class FashionTypeConst
    {
        public static readonly string FASHION_ITEM_IS_PLAYING 
            = "FASHION_ITEM_IS_PLAYING";

        public static readonly string FASHION_ITEM_NEED_REFRESH 
            = "FASHION_ITEM_NEED_REFRESH";

        public static readonly string FASHION_EVENT_FASHION_COUNT_CHG 
            = "FASHION_EVENT_FASHION_COUNT_CHG";

        public static readonly string FASHION_EVENT_HERO_CURRRENT_FASHION_CHG 
            = "FASHION_EVENT_HERO_CURRRENT_FASHION_CHG";

        public static readonly string FASHION_EVENT_HERO_FASHION_COUNT_CHG 
            = "FASHION_EVENT_HERO_FASHION_COUNT_CHG";
        public static readonly string FASHION_NEED_OPEN_SHOW_VIEW = "FASHION_NEED_OPEN_SHOW_VIEW";
	}
}
