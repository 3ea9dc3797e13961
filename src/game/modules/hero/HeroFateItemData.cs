/*
 * Carries the view, hero data and fate slot index for one list row.
 */
using game.data;
namespace game.modules.hero
{
    public class HeroFateItemData
    {
        public HeroView heroView;
        public HeroData heroData;
        /// <summary>
        /// 缘分的小标i
        /// </summary>
        public int index;
    }
}
