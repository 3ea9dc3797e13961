/*
 * Panel model carrying the user whose ranking details are displayed.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.battle.tournament.view
{
    public class UITournamentRankingDetailModel : PanelModelBase
    {
        public UserInfo userinfo;
    }
}
