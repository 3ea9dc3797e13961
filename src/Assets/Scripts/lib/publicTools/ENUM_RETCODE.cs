namespace Assets.Scripts.lib.publicTools
{
    /// <summary>
    /// Return codes of the diamond box reply; 0 is success, as an unset retcode reads.
    /// </summary>
    public enum ENUM_RETCODE
    {
        RC_RET_SUCCESS = 0,
        RC_NICKOVER = 1,
        RC_NOMONEY = 2,
    }
}
