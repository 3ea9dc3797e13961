namespace game.modules.skill
{
    /// <summary>
    /// Levels of the common and hold skills, which have no level of their own.
    /// </summary>
    public enum SkillLv
    {
        Com = 1,
        Hold = 1,
    }
}
