namespace game.modules.guild
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum EGuildRecruitType
    {
        OpenApply,
        CloseApply,
    }
}
