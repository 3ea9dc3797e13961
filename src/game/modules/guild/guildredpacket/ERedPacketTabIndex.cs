namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// The red packet view's tab indices (GuildPacketMainView: 0 the guild page, 1 the send page, 2 the grab page).
    /// </summary>
    public enum ERedPacketTabIndex
    {
        SendPacket = 1,
        GrabPacket = 2,
    }
}
