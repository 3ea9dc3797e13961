/*
 * BeerShake payload; gid is an int here, unlike elsewhere.
 */
namespace game.modules.phpcount.data
{
    public class PhpBeerShakeData : PhpCountCommonData
    {
        public int gid;
        public int barType;
        public int cost;
    }
}
