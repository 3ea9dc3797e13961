namespace jalvonia.game.common.network
{
    /// <summary>
    /// Result code a reply message carries in its ret_code; 0 is success.
    /// </summary>
    public enum MessageCode
    {
        SUCCESS = 0,
    }
}
