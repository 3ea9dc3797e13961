namespace game.modules.Skill
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum SkillNodeType
    {
        SkillNode,
    }
}
