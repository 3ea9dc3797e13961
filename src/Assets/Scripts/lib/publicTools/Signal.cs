namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// A notification slot a view exposes to its owner.
    /// </summary>
    public class Signal
    {
    }
}
