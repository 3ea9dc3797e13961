/*
 * Implements IDebugColor with one color string stored in _color. Each static property returns a
 * new instance per read: hex RGBA strings for normal and service logs, and a quoted color name for
 * errors.
 */
namespace game.modules.guild
{
    public class GuildDebugColor : IDebugColor
    {
        public string _color { get; set; }

        public GuildDebugColor(string color)
        {
            _color = color;
        }

        public static GuildDebugColor GuildNomalLogColor
        {
            get { return new GuildDebugColor("#CAFF70FF"); }
        }

        public static GuildDebugColor GuildServiceLogColor
        {       
            get { return new GuildDebugColor("#97FFFFFF"); }
        }

        public static GuildDebugColor GuildSeriousErrorColor
        {         
            get { return new GuildDebugColor("'red'"); }
        }
    }
}
