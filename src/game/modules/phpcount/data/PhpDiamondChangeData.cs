/*
 * DiamondChange payload holding a single diamond amount.
 */
namespace game.modules.phpcount.data
{
    public class PhpDiamondChangeData : PhpCountCommonData
    {
        public int diamond;
    }
}
