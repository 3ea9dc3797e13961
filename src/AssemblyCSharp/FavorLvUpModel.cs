using jalvonia.game.common.ui.model;
using game.common.info.data;

namespace AssemblyCSharp
{
    /// <summary>
    /// Data for the favor level-up panel, holding the quality and node values from before and after
    /// the change.
    /// </summary>
    public class FavorLvUpModel : PanelModelBase
    {
        /// <summary>
        /// 上一品阶
        /// </summary>
        public int LastQuality;
        /// <summary>
        /// 当前品阶
        /// </summary>
        public int CurrentQuality;

        /// <summary>
        /// 上一个节点
        /// </summary>
        public int LastSenteNum;
        /// <summary>
        /// 当前节点
        /// </summary>
        public int CurrentSenteNum;

        /// <summary>
        /// The reward items to show for this level-up.
        /// </summary>
        public ItemData[] AwardArray;
    }

}
