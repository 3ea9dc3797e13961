/*
 * GuideSendPiece payload, with the same fields as PhpRequirePieceData.
 */
namespace game.modules.phpcount.data
{
    public class PhpSendPieceData : PhpCountCommonData
    {
        public ulong gid;
        public int hid;
        public int htype;
    }

}
