namespace Assets.Scripts.lib.superFunction
{
    /// <summary>
    /// The rare hero grades, compared with HeroObj.aptitude_color / 10; rising with the grade.
    /// </summary>
    public enum MultiColor
    {
        SSR = 4,
        UR = 5,
        LR = 6,
    }
}
