namespace game.common.ui.events
{
    /// <summary>
    /// Animation events a UI effect reports to its listener.
    /// </summary>
    public enum EventType
    {
        PLAY_END,
    }
}
