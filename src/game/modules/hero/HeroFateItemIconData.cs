/*
 * Data for one fate icon cell: the fate record, owning hero, and target index.
 */
using game.data;
namespace game.modules.hero
{
    public class HeroFateItemIconData
    {
        public HeroView heroView;
        public HeroObj heroObj;
        public HeroFateObj HeroFateObj;

        /// <summary>
        /// 装备id的角标;
        /// </summary>
        public int index;
    }
}
