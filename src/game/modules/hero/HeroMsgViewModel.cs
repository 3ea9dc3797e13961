/*
 * Panel model that carries the id of one hero.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.hero
{
    public class HeroMsgViewModel : PanelModelBase
    {
        public int heroId;
    }
}
