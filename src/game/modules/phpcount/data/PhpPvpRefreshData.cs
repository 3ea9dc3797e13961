/*
 * PvpFightRefresh payload holding the refresh cost.
 */
namespace game.modules.phpcount.data
{
    public class PhpPvpRefreshData : PhpCountCommonData
    {
        public int cost;
    }
}
