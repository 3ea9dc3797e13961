namespace Assets.Scripts.lib.superTween
{
    /// <summary>
    /// Where a skill moves its user (SkillObj.position_type); after a move to the target the user
    /// turns back to its side's facing.
    /// </summary>
    public enum TypePosition
    {
        TypeAutochthonous = 1,
        TypeSource = 2,
        TypeTarget = 3,
        TypeCenter = 4,
        TypeShift = 5,
        TypeCenterFront = 6,
    }
}
