/*
 * Carries two string fields, roleImg and nameImg, as panel model data.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.battle
{
    public class BattleBoPianModel:PanelModelBase
    {
            public string roleImg;
            public string nameImg;
    }
}
