namespace Summer
{
    /// <summary>
    /// A log kept in memory while the game runs. Only its type is referenced (a hot-fix bridge hands one back).
    /// </summary>
    public class RuntimeLog
    {
    }
}
