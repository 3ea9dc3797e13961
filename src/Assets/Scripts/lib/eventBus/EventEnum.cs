using AssemblyCSharp;
using game.modules.gamemain;

namespace Assets.Scripts.lib.eventBus
{
    /// <summary>
    /// EventBus names of the resource and reconnect events, taken from the classes that raise them.
    /// </summary>
    public static class EventEnum
    {
        public static readonly string GOLD_RESOURCE_CHANGE = ResourceEventName.GOLD_RESOURCE_CHANGE;
        public static readonly string RECONNECT_SUCCESS = GameMainEvent.RECONNECT_SUCCESS;
    }
}
