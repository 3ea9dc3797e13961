/*
 * Holds one string event name for refreshing the main hero.
 */
namespace game.modules.gamemain
{
    public class SystemSettingEvent
    {
        public const string REFRESH_MAIN_HERO = "REFRESH_MAIN_HERO";

    }
}
