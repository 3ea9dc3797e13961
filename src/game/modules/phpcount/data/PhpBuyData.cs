/*
 * Buy payload; shopType and currency hold enum values cast to int.
 */
namespace game.modules.phpcount.data
{
    public class PhpBuyData : PhpCountCommonData
    {
        public int shopType;
        public int item;
        public int itemNum;
        public int cost;
        public int currency;
    }
}
