namespace game.common
{
    /// <summary>
    /// Values start at 1, so 0 names no kind of debris.
    /// </summary>
    public enum DebrisType
    {
        hero = 1,//hero view
        equip = 2,//装备
    }
}
