/*
 * GuideBoss payload: a ulong gid, boss and cycle.
 */
namespace game.modules.phpcount.data
{
    public class PhpGuideBossData : PhpCountCommonData
    {
        public ulong gid;
        public int boss;
        public int cycle;
    }
}
