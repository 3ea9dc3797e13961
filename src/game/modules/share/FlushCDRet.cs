namespace game.modules.share
{
    /// <summary>
    /// Result codes of the world boss cooldown flush reply (res_code); 0 is success, as an unset
    /// code reads.
    /// </summary>
    public enum FlushCDRet
    {
        kok = 0,
        kFightCding = 1,
        kMinute = 2,
        kInsufficient = 3,
        kDead = 4,
    }
}
