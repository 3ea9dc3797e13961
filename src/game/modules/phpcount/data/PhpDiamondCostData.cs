/*
 * DiamondCost payload; costType takes values such as DiamondCostType cast to int.
 */
namespace game.modules.phpcount.data
{
    public class PhpDiamondCostData : PhpCountCommonData
    {
        public int costType;

        public int cost;
    }
}
