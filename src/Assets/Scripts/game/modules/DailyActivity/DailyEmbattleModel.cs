/// <summary>
/// Description:每日挑战(通用)DailyActivity－－》DailyEmbattleView 界面的数据模型;
/// </summary>

using game.modules.fashion;
using jalvonia.game.common.ui.model;
using MsgPb;
using jalvonia.game.common.manager;

namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// Panel model for the formation screen. It carries the callbacks the screen can invoke, the
    /// hero array and the route it was entered from.
    /// </summary>
    public class DailyEmbattleModel : PanelModelBase
    {
        /// <summary>
        /// 关闭界面的触发回调
        /// </summary>
        public System.Action<MsgPb.ReqPveFormation> ClosAction;

        /// <summary>
        /// 天梯战斗的
        /// </summary>
        public System.Action<global::game.modules.fashion.FashionData[]> SSTaskFight;
        /// <summary>
        /// Parameterless fight callback, unlike SSTaskFight, which receives a FashionData array.
        /// Both stay null unless assigned.
        /// </summary>
        public System.Action FightAction;
        /// <summary>
        /// 英雄数据组
        /// </summary>
        public global::game.modules.fashion.FashionData[] HeroDataList;

        /// <summary>
        /// 记录OpenpannelVO的数据
        /// </summary>
        public OpenPanelVO openPanel;

        /// <summary>
        /// Route that opened the screen; the same enum is carried by CardItemData.
        /// </summary>
        public EmbattleType EmbattleEnterType;
    }
}
