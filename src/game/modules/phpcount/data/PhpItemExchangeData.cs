/*
 * ItemExchange payload: an item id and a count.
 */
namespace game.modules.phpcount.data
{
    public class PhpItemExchangeData : PhpCountCommonData
    {
        public int item;
        public int num;
    }
}
