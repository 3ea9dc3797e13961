/*
 * Panel model carrying one parameterless click callback, which stays null until assigned.
 */
using MsgPb;
using jalvonia.game.common.ui.model;

namespace Assets.Scripts.game.modules.DailyActivity
{
    public class DailySelectModel : PanelModelBase
    {
        public System.Action ClickAction;

        public DailySelectModel()
        {

        }
    }
}
