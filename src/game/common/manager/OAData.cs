using MsgPb;

namespace game.common.manager
{
    /// <summary>
    /// One open operate activity as the server listed it: the list entry (id and red point) and
    /// its display settings (background, rate, end time...). specialUnit is null when the server
    /// sent no settings for the activity.
    /// </summary>
    public class OAData
    {
        public DynamicActivityListUnit unit;
        public DynamicActivityListUnitSpecial specialUnit;
    }
}
