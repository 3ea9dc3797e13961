namespace game.modules.share
{
    /// <summary>
    /// Game systems as PhpCountManager.DiamondCost reports spending for them; they follow the
    /// other spending kinds (DiamondSumType, LogEnum, CostDiamondEnum, SpendWay).
    /// </summary>
    public enum SystemModuleEnum
    {
        SME_ID_consortium = 12,
    }
}
