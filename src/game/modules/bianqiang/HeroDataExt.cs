/*
 * Extension methods on HeroData for strengthening hints: how many levels a hero is behind the
 * player, and whether the bag holds a level-up material.
 */
using game.data;
using jalvonia.game.common.manager;
using game.common.info.data;

namespace game.modules.bianqiang
{
    public static class HeroDataExt
    {
        public static bool ShowRedDotForBianQiang(this HeroData hd)
        {
			return false;
        }

        /// <summary>
        /// Example: player level 30 and hero level 25 give 5; a hero at or above the player's level
        /// gives 0, never a negative count.
        /// </summary>
        public static int LevelUpNumber(this HeroData hd)
        {
            var level = UserManager.Instance.UserInfo.level;
            if (level > hd.Level)
            {
                return level - hd.Level;
            }
            return 0;
        }

        public static bool HasLevelUpMaterial(this HeroData hd)
        {
            // Returns true at the first consumable of small type 2 whose small subset is also 2;
            // an empty list gives false.
            var mates = BagManager.Instance.GetItemListByBigTypeAndSmallType(game.common.BagBigType.Consumables, 2);
            for (int i = 0; i < mates.Count; i++)
            {
                if (mates[i].itemObj.type_small_subset == 2)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
