/*
 * Panel model that carries a single HeroData value into the panel it opens.
 */
using jalvonia.game.common.ui.model;
using game.data;
using game.common;


namespace game.modules.herorebirth
{
    public class HeroRebirthViewModel : PanelModelBase
    {
		public HeroData heroData;
	}
}
