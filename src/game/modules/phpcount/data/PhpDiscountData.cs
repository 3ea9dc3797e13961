/*
 * DiscountActivity payload: an item id and a count.
 */
namespace game.modules.phpcount.data
{
    public class PhpDiscountData : PhpCountCommonData
    {
        public int item;
        public int num;
    }
}
