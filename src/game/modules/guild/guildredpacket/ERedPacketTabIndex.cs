namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// The sources give no values: numbered in one order.
    /// </summary>
    public enum ERedPacketTabIndex
    {
        SendPacket,
        GrabPacket,
    }
}
