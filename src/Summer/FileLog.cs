namespace Summer
{
    /// <summary>
    /// A log that writes its lines to a file. Only its type is referenced (a hot-fix bridge hands one back).
    /// </summary>
    public class FileLog
    {
    }
}
