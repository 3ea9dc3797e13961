using System;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;

namespace game.modules.ladder
{
    /// <summary>
    /// Base of the ladder panels: a ViewBase whose event-bus listeners, added once in Start, are
    /// taken off when the panel is destroyed.
    /// </summary>
    public class LadderViewBase : ViewBase
    {
        private readonly List<KeyValuePair<string, Action<SimpleEvent>>> _eventBusListeners = new List<KeyValuePair<string, Action<SimpleEvent>>>();

        protected void AddEventBusListener(string eventName, Action<SimpleEvent> callback)
        {
            EventBus.Instance.Add(eventName, callback);
            _eventBusListeners.Add(new KeyValuePair<string, Action<SimpleEvent>>(eventName, callback));
        }

        protected virtual void OnDestroy()
        {
            for (int i = 0; i < _eventBusListeners.Count; i++)
            {
                EventBus.Instance.Remove(_eventBusListeners[i].Key, _eventBusListeners[i].Value);
            }
            _eventBusListeners.Clear();
        }
    }
}
