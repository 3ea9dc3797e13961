/*
 * HeroNum payload; nums holds the reported hero count.
 */
namespace game.modules.phpcount.data
{
    public class PhpHeroNumData : PhpCountCommonData
    {
        public int nums;
    }
}
