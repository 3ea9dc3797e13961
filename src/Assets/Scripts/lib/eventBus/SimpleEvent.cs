/*
 * Carries the event name used as the bus key, plus an optional payload array and index.
 */
using UnityEngine;

namespace Assets.Scripts.lib.eventBus
{

    public class SimpleEvent
    {
        public string eventName;
        public object[] data;
        public int index;

        public SimpleEvent(string _eventName)
        {
            eventName = _eventName;
        }
    }
}
