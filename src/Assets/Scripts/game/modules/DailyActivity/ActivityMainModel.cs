/// <summary>
/// Description:DailyActivityMain界面的ActivityModel
/// </summary>
using jalvonia.game.common.ui.model;

namespace Assets.Scripts.game.modules.DailyActivity
{
    public class ActivityMainModel :PanelModelBase
    {
        /// <summary>
        /// 日常和玩法主界面最顶上的跳转页签
        /// </summary>
        public DailyMainType type;

        /// <summary>
        /// 活动界面打开时的默认显示的跳转页签
        /// </summary>
        public ActivityShowIndex defaultIndex = ActivityShowIndex.None;

        public ActivityMainModel() { }

        /// <summary>
        /// 游戏界面打开时的默认显示的跳转页签
        /// </summary>
        public enum ActivityShowIndex
        {
            /// <summary>
            /// 默认没有切换到指定页签
            /// </summary>
            None = -1,
            Lab = 0,
            /// <summary>
            /// 芳心波操
            /// </summary>
            Drift = 1,
            /// <summary>
            /// 紫爵的宝藏
            /// </summary>
            ZackGold = 2,
            /// <summary>
            /// 女神的战斗
            /// </summary>
            GodnessFight = 3,
            /// <summary>
            /// 虚拟战斗
            /// </summary>
            VirtualBattle = 4,
            /// <summary>
            /// 爬塔（日常）
            /// </summary>
            ClimbingTower = 0,
            /// <summary>
            /// 分身作战（玩法）
            /// </summary>
            CloneFight = 1,
            /// <summary>
            /// 星石夺宝（玩法）
            /// </summary>
            StarStone = 2,
            /// <summary>
            /// 伊始之战（玩法）
            /// </summary>
            WorldBoss = 3,
        }
    }
}
