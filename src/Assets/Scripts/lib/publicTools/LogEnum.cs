namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Spending kinds reported through PhpCountManager.DiamondCost; they follow DiamondSumType.
    /// </summary>
    public enum LogEnum
    {
        AreanToken = 9,
    }
}
