/*
 * StoneBreak payload: stone id, level and scrap amount.
 */
namespace game.modules.phpcount.data
{
    public class PhpStoneBreakData : PhpCountCommonData
    {
        public int stoneId;
        public int level;
        public int scrap;
    }
}
