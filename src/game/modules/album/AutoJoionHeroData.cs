/*
 * Plain pair of integers, heroId and GridId, with no behavior.
 */
using MsgPb;

namespace game.modules.album
{
    public class AutoJoionHeroData
    {
        public int heroId;
        /// <summary>
        /// 在图鉴中的位置
        /// </summary>
        public int GridId;
    }
}
