namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum BuffHappenTime
    {
        ATTACK_PRE,
        ATTACK_LAST,
        HaloBuff,
    }
}
