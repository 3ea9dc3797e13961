/*
 * StoneEnhance payload: stone id, scrap and gold costs, and the level.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneEnhanceData : PhpCountCommonData
    {
        public int stoneId;
        public int scrapCost;
        public int goldCost;
        public int level;
    }
}
