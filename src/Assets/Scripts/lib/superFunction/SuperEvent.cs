using UnityEngine;

namespace Assets.Scripts.lib.superFunction
{
    /// <summary>
    /// An event sent through SuperFunction: its name, the object it was sent to (set by
    /// DispatchEvent) and optional data.
    /// </summary>
    public class SuperEvent
    {
        public string eventName;

        public GameObject target;

        public object[] data;

        public SuperEvent(string _eventName)
        {
            eventName = _eventName;
        }
    }
}
