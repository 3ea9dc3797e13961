/*
 * ShopRefresh payload: shop type as int, the autoRefresh value and the cost.
 */
namespace game.modules.phpcount.data
{
    public class PhpShopRefreshData : PhpCountCommonData
    {
        public int shopType;
        public int autoRefresh;
        public int cost;
    }
}
