/*
 * Panel model that wraps a single MsgPb Award.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class BeachFestivalBattleWinModel : PanelModelBase
    {
        public Award RetAward;
    }
}
