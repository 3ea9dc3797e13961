/*
 * Carries the hero after a star upgrade and its stat values before it, which the star-success view
 * shows beside the current ones.
 */
using jalvonia.game.common.ui.model;
using game.data;

namespace game.modules.hero
{
    public class LitreStarSucceedModel:PanelModelBase
    {
        public HeroData heroData;
        public double OldAtk;

        public double OldFirststrike;

        public double Oldgongjili;

        public double Oldfangyuli;

        public double Oldshengmingzhi;

        public double Oldjinengdian;
    }
}
