/*
 * Panel model that holds a hero list, a selected index and a hero ID, with no logic of its own.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.data;

namespace game.modules.fashion
{
    public class FashionModel : PanelModelBase
    {
        public FashionModel()
        {

        }

        public int HeroSelectIndex { get; set; }

        public int HeroID { get; set; }

        public List<HeroData> AllHero { get; set; }
    }
}
