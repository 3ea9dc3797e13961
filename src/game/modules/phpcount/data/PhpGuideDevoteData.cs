/*
 * GuideDevote payload: a ulong gid and a gtype code.
 */
namespace game.modules.phpcount.data
{
    public class PhpGuideDevoteData : PhpCountCommonData
    {

        public ulong gid;
        public int gtype;
    }
}
