/// <summary>
/// Description:泳池大乱斗ActivityFinish 界面的 Data;
/// </summary>
using jalvonia.game.common.ui.model;
using Assets.Scripts.game;

namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// Result numbers for the finish panel. Gold, diamond and integral each have a base count and a
    /// separate extra amount.
    /// </summary>
    public class SwimmingFinishMdoel : PanelModelBase
    {
        public int turnNum;
        public int jumpIndex;
        public int integralNum;
        public int diamondNum;
        public int goldNum;
        //额外奖励 技师额外加成
        public int goldExtraNum;
        public int diamondExtraNum;
        public int integralExtraNum;
        /// <summary>
        /// Defaults to false; it is set only by explicit assignment.
        /// </summary>
        public bool isPrefect;
        public SwimmingFinishMdoel()
        {

        }
    }
}
