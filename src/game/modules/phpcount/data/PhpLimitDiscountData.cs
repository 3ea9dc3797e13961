/*
 * LimitDiscount payload: a bag id and a count.
 */
namespace game.modules.phpcount.data
{
    public class PhpLimitDiscountData : PhpCountCommonData
    {
        public int bag;
        public int num;
    }
}
