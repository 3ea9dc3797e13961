namespace game.modules.avg
{
    /// <summary>
    /// Animation state names of AVG roles (used by name).
    /// </summary>
    public enum AvgAnimationState
    {
        idle,
    }
}
