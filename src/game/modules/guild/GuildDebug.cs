/*
 * Static logging wrappers that tag guild messages with colors from GuildDebugColor. Normal,
 * service and warning output depend on isOpenDebug, while LogError always forwards to SuperDebug.
 */
namespace game.modules.guild
{
    public class GuildDebug
    {
        private static bool isOpenDebug = true;

        public static void LogClientNomal(object str)
        {
            if (isOpenDebug) SuperDebug.Log(str, GuildDebugColor.GuildNomalLogColor);
        }

        public static void LogServiceNomal(object str)
        {
            if (isOpenDebug) SuperDebug.Log(str, GuildDebugColor.GuildServiceLogColor);
        }

        public static void LogWarning(object str)
        {
            if (isOpenDebug) SuperDebug.LogWarning(str, GuildDebugColor.GuildNomalLogColor);
        }

        public static void LogError(object str)
        {
            SuperDebug.LogError(str, GuildDebugColor.GuildSeriousErrorColor);
        }
    }
}
