namespace Assets.Scripts.game.common.ui
{
    /// <summary>
    /// Diamond spending kinds reported through PhpCountManager.DiamondCost; they follow DiamondSumType and LogEnum.
    /// </summary>
    public enum CostDiamondEnum
    {
        Roll_Equip = 10,
    }
}
