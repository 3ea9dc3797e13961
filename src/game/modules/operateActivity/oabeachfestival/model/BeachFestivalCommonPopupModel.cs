/*
 * Panel model that carries a grid event type, a circle count and an Award for a popup.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class BeachFestivalCommonPopupModel:PanelModelBase
    {
        public int GridEventType;
        public int CircleNum;
        public Award Award;
    }
}
