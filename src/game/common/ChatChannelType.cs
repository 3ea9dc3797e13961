namespace game.common
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum ChatChannelType
    {
        CHAT_CHANNEL_SYSTEM,
        CHAT_CHANNEL_WORLD,
        CHAT_CHANNEL_CONSORTIA,
        CHAT_CHANNEL_PRIVATE,
        CHAT_CHANNEL_TEAM,
        CHAT_CHANNEL_TEAM_WORLD,
    }
}
