/*
 * WeekDiscount payload: the day, an item id and a count.
 */
namespace game.modules.phpcount.data
{
    public class PhpDiscountWeekData : PhpCountCommonData
    {
        public int day;
        public int item;
        public int num;
    }
}
