/*
 * StoneTaskRefresh payload holding the refresh cost.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneTaskRefreshData : PhpCountCommonData
    {
        public int cost;
    }
}
