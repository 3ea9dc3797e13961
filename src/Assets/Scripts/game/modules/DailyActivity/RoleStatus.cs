namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// The sources give no values: numbered in one order. A role standing on its island is Idle (as the roles set it
    /// and the rival's race waits for it) and the race view takes a press at None: the same value.
    /// </summary>
    public enum RoleStatus
    {
        None,
        Idle = None,
        Jumping,
        FallWater,
    }
}
