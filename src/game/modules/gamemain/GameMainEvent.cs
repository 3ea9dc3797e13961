/*
 * Holds string event names for refreshing or changing the main hero and for a successful
 * reconnect.
 */
namespace game.modules.gamemain
{
    public class GameMainEvent
    {
        public const string REFRESH_MAIN_HERO = "REFRESH_MAIN_HERO";

        public const string CHANGE_MAIN_HERO = "CHANGE_MAIN_HERO";

        public const string RECONNECT_SUCCESS = "RECONNECT_SUCCESS"; //断网重连成功
    }
}
