/*
 * Carries the upgraded hero, its quality id before the upgrade and its stat values before the
 * upgrade, which the quality-success view compares with the current ones.
 */
using game.data;
using jalvonia.game.common.ui.model;
namespace game.modules.hero
{
    public class LitreQualitySucceedModel:PanelModelBase
    {
        public HeroData heroData;

        public int qualityid;
        public double OldAtk;

        public double OldFirststrike;

        public double Oldgongjili;

        public double Oldfangyuli;

        public double Oldshengmingzhi;

        public double Oldjinengdian;
    }
}
