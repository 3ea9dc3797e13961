/*
 * GuildBossFight payload: a ulong gid and a boss number.
 */
namespace game.modules.phpcount.data
{
    public class PhpBossFightData : PhpCountCommonData
    {
        public ulong gid;
        public int boss;
    }
}
