/// <summary>
/// Description:每日挑战选择界面的数据传输存储;
/// </summary>
using Assets.Scripts.game.modules.DailyActivity;
namespace Assets.Scripts.game.modules.DailyActivity
{
    //Tip:挑战难度ActivityType活动数据实体 //实际上属于DailyActivity中的;

    public class DailyActivitySelectModel : jalvonia.game.common.ui.model.PanelModelBase
    {
        /// <summary>
        /// Starts as DailyActivityType.Null. The code opening the select panel has to assign the
        /// actual activity type, otherwise the panel receives Null.
        /// </summary>
        public DailyActivityType ActivityType = DailyActivityType.Null;

        public DailyActivitySelectModel()
        {

        }
    }
}
