namespace Summer
{
    /// <summary>
    /// A log that writes through Unity's console. Only its type is referenced (a hot-fix bridge hands one back).
    /// </summary>
    public class UnityLog
    {
    }
}
