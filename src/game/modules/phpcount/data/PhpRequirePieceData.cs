/*
 * GuideRequirePiece payload: a ulong gid plus hid and htype.
 */
namespace game.modules.phpcount.data
{
    public class PhpRequirePieceData : PhpCountCommonData
    {
        public ulong gid;
        public int hid;
        public int htype;
    }
}
