/// <summary>
/// Result codes the game server sends in a reply's res_code. PRG_WORLD_BOSS_FLUSH_TIME: a world boss
/// cd flush refused for time (RespFlushCD carries the flush cd left); the same code as FlushCDRet.kMinute.
/// </summary>
public enum ServerBackState
{
    PRG_WORLD_BOSS_FLUSH_TIME = 2,
}
