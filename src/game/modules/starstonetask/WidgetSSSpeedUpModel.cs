/*
 * Panel model carrying the star stone task that is handed to the speed-up dialog.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.starstonetask
{
    public class WidgetSSSpeedUpModel : PanelModelBase
    {
        public WidgetSSSpeedUpModel()
        {

        }

        public StarStoneTask TaskData
        {
            get;
            set;
        }
    }
}
