/*
 * A base class holding constants for connection state and packet types.
 */
using UnityEngine;
using System.Net.Sockets;
namespace jalvonia.game.common.network {
public class SClient{

    public const int STAT_ZERO = 0;
    public const int STAT_CONNECTING = 1;
    public const int STAT_WAITING_SEED = 2;
    /// <summary>
    /// Client and CProtoNet compare _stat against this value; CProtoNet.SendToServer uses the
    /// literal 3.
    /// </summary>
    public const int STAT_CONNECTED = 3;
    public const int STAT_DEAD = 4;
    public const int STAT_RECONNECT = 5;
    public const int NET_LIB_VERSION1 = 6;
    public const int NET_LIB_VERSION2 = 7;
    public const int NET_LIB_VERSION = 8;
    private const uint SYS_PACKET_SET_CONNECT_INFO = 1;
    private const uint SYS_PACKET_KEEP_ALIVE = 2;
    private const uint SYS_PACKET_ALIVE_ACK = 3;
    private const uint SYS_PACKET_PB_FLAG = 4;
    private const uint SYS_PACKET_COM = 104;
    private const uint MAX_NET_PACKET_SEQ = 65000;
}
}
