using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.littlegame2048
{
    /// <summary>
    /// Passes the live game's score and best tile to the ranking view so they merge with the
    /// server's data.
    /// </summary>
    public class Game2048RankModel : PanelModelBase
    {
        /// <summary>
        /// 2048活动信息
        /// </summary>
        public Ret2048Info infoMsg;

        /// <summary>
        /// 当前游戏总得分
        /// </summary>
        public int score;

        /// <summary>
        /// 当前游戏最大合成数
        /// </summary>
        public int maxNum;
    }
}
