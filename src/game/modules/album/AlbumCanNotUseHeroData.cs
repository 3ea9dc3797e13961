/*
 * Plain holder wrapping one MsgPb Grid message, with no behavior.
 */
using MsgPb;

namespace game.modules.album
{
    public class AlbumCanNotUseHeroData
    {
        public Grid gridData;
    }
}
