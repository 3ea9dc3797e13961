/*
 * Carries the tab index that TeamFlairView.Open selects; a null model means tab 0.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.team
{
    public class TeamFlairViewModel : PanelModelBase
    {
        public int TabIndex;
    }
}
