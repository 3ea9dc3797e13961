using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.eventBus;

namespace game.modules.ladder
{
    /// <summary>
    /// Base of the pages inside the ladder panel: their event-bus listeners, added once in Start,
    /// are taken off when the page is destroyed; OnClose runs each time the panel closes.
    /// </summary>
    public class LadderControlBase : MonoBehaviour
    {
        private readonly List<KeyValuePair<string, Action<SimpleEvent>>> _eventBusListeners = new List<KeyValuePair<string, Action<SimpleEvent>>>();

        protected void AddEventBusListener(string eventName, Action<SimpleEvent> callback)
        {
            EventBus.Instance.Add(eventName, callback);
            _eventBusListeners.Add(new KeyValuePair<string, Action<SimpleEvent>>(eventName, callback));
        }

        public virtual void OnClose()
        {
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
