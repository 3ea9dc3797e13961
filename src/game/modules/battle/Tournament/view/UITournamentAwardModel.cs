/*
 * Carries the award tab to open first; defaults to the integral tab.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.battle.tournament.view
{
    public class UITournamentAwardModel : PanelModelBase
    {
        public AwardTab TabType = AwardTab.Integral;
    }
}
