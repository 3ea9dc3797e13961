/*
 * Panel model carrying a hero team config, a hero id and a team type for the cultivation panel.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.firstly
{
    public class FirstlyCultivateViewModel : PanelModelBase
    {
        public HeroFirstlyTeamObj heroFirstlyTeamObj;

        public int heroid;

        public FirstlyTeamType type;

        public FirstlyCultivateViewModel()
        {
        }
    }
}
