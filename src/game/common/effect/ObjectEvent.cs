using System;
using game.common.ui.events;

namespace game.common.effect
{
    /// <summary>
    /// A callback for one kind of event of a UI effect (e.g. the end of its animation).
    /// </summary>
    public class ObjectEvent
    {
        public EventType type;
        public Action callback;

        public ObjectEvent(EventType type, Action callback)
        {
            this.type = type;
            this.callback = callback;
        }
    }
}
