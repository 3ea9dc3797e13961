namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// A notification slot carrying one value.
    /// </summary>
    public class Signal<T>
    {
    }
}
