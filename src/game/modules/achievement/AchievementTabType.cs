/*
 * Achievement tab levels: the big category is 0 and the default, subcategory is 1.
 */
namespace game.modules.achievement
{
    public enum AchievementTabType
    {
        BigType = 0,
        SubType = 1
    }
}
