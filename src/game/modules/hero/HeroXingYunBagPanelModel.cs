/*
 * Plain data holder for a hero, a selected slot and a tab index.
 */
using game.data;

namespace game.modules.hero
{
    public class HeroXingYunBagPanelModel
    {
        public HeroData Hero;
        public int SelectedSlot;
        public int TabIndex;
    }
}
