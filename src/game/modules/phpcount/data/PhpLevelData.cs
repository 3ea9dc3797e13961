/*
 * UserLevel payload; userLevels holds the player level.
 */
namespace game.modules.phpcount.data
{
    public class PhpLevelData : PhpCountCommonData
    {
        public int userLevels;
    }
}
