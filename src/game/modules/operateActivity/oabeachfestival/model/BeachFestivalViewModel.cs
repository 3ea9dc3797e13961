/*
 * Panel model that wraps one RetBeachLifeInfo message.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class BeachFestivalViewModel : PanelModelBase
    {
        public RetBeachLifeInfo info;
    }
}
