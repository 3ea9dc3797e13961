namespace game.common
{
    /// <summary>
    /// BuffObj.buff_type values: the numbers HeroData compares (aura 2, talent 3).
    /// </summary>
    public enum BuffType
    {
        Original = 3,
        Aura = 2,
    }
}
