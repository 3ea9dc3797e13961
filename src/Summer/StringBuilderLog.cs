namespace Summer
{
    /// <summary>
    /// A log that collects its lines in a string builder. Only its type is referenced (a hot-fix bridge hands one back).
    /// </summary>
    public class StringBuilderLog
    {
    }
}
