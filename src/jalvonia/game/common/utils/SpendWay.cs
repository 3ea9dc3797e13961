namespace jalvonia.game.common.utils
{
    /// <summary>
    /// Diamond spending kinds reported through PhpCountManager.DiamondCost; they follow DiamondSumType and LogEnum.
    /// </summary>
    public enum SpendWay
    {
        GuildWharf = 11,
    }
}
