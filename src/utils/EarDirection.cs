namespace utils
{
    /// <summary>
    /// Which side of the screen a notch-fix offset is applied to.
    /// </summary>
    public enum EarDirection
    {
        left,
        right,
    }
}
