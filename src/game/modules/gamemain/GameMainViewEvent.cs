/*
 * Defines string event names, each equal to its own field name; the fields are static but not
 * readonly, so any code that can see them may reassign them.
 */
namespace game.modules.gamemain
{
    public class GameMainViewEvent
    {
        public static string MAIN_OPEN = "MAIN_OPEN";
        public static string MAIN_CLOSE = "MAIN_CLOSE";
        public static string READY_UNLOCK_MOTION = "READY_UNLOCK_MOTION";
        public static string START_UNLOCK_MOTION = "START_UNLOCK_MOTION";
        public static string MAIN_VIEW_STATE_CHANGE = "MAIN_VIEW_STATE_CHANGE";
        public static string MAIN_VIEW_RED_DOT_STATE_CHANGE = "MAIN_VIEW_RED_DOT_STATE_CHANGE";
        public static string UPDATE_MAIN_POWER = "UPDATE_MAIN_POWER";
    }
}
