using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.lib.superFunction
{
    /// <summary>
    /// Events addressed to one GameObject: animation events, effects and scripts dispatch a named
    /// SuperEvent on an object, and whoever listens on that object and name is called. Each
    /// listener gets an id above 0 that removes it again.
    /// </summary>
    public class SuperFunction
    {
        private class SuperFunctionUnit
        {
            public int id;
            public GameObject target;
            public string eventName;
            public Action<SuperEvent> callBack;
        }

        private static SuperFunction _Instance;

        private int index;

        private Dictionary<int, SuperFunctionUnit> dic = new Dictionary<int, SuperFunctionUnit>();

        /// <summary>
        /// Listeners per object, per event name, in the order they were added.
        /// </summary>
        private Dictionary<GameObject, Dictionary<string, List<SuperFunctionUnit>>> dic2 = new Dictionary<GameObject, Dictionary<string, List<SuperFunctionUnit>>>();

        public static SuperFunction Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new SuperFunction();
                }
                return _Instance;
            }
        }

        public int AddEventListener(GameObject _target, string _eventName, Action<SuperEvent> _callBack)
        {
            index++;
            SuperFunctionUnit unit = new SuperFunctionUnit();
            unit.id = index;
            unit.target = _target;
            unit.eventName = _eventName;
            unit.callBack = _callBack;
            dic.Add(unit.id, unit);

            Dictionary<string, List<SuperFunctionUnit>> names;
            if (!dic2.TryGetValue(_target, out names))
            {
                names = new Dictionary<string, List<SuperFunctionUnit>>();
                dic2.Add(_target, names);
            }
            List<SuperFunctionUnit> units;
            if (!names.TryGetValue(_eventName, out units))
            {
                units = new List<SuperFunctionUnit>();
                names.Add(_eventName, units);
            }
            units.Add(unit);
            return unit.id;
        }

        /// <summary>
        /// Removes the listener with this id. An unknown id is ignored.
        /// </summary>
        public void RemoveEventListener(int _id)
        {
            SuperFunctionUnit unit;
            if (dic.TryGetValue(_id, out unit))
            {
                Remove(unit);
            }
        }

        /// <summary>
        /// Removes every listener of the object, whatever its event name.
        /// </summary>
        public void RemoveEventListener(GameObject _target)
        {
            Dictionary<string, List<SuperFunctionUnit>> names;
            if (!ReferenceEquals(_target, null) && dic2.TryGetValue(_target, out names))
            {
                foreach (string name in new List<string>(names.Keys))
                {
                    RemoveEventListener(_target, name);
                }
            }
        }

        /// <summary>
        /// Removes every listener of the object for that event name.
        /// </summary>
        public void RemoveEventListener(GameObject _target, string _eventName)
        {
            List<SuperFunctionUnit> units = GetUnits(_target, _eventName);
            if (units != null)
            {
                for (int i = units.Count - 1; i >= 0; i--)
                {
                    Remove(units[i]);
                }
            }
        }

        /// <summary>
        /// Removes the object's listeners for that event name that call _callBack.
        /// </summary>
        public void RemoveEventListener(GameObject _target, string _eventName, Action<SuperEvent> _callBack)
        {
            List<SuperFunctionUnit> units = GetUnits(_target, _eventName);
            if (units != null)
            {
                for (int i = units.Count - 1; i >= 0; i--)
                {
                    if (units[i].callBack == _callBack)
                    {
                        Remove(units[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the object's listeners for the event's name with the event, its target set to the
        /// object. Listeners added while it runs are called from the next dispatch on; each listener
        /// there when it began is called, even one an earlier listener removed (a camera clip's "stop"
        /// ends its CameraToolUnit, which removes every listener of the camera, and still reaches the
        /// views that listen for that "stop").
        /// </summary>
        public void DispatchEvent(GameObject _target, SuperEvent _event)
        {
            List<SuperFunctionUnit> units = GetUnits(_target, _event.eventName);
            if (units == null)
            {
                return;
            }
            _event.target = _target;
            SuperFunctionUnit[] arr = units.ToArray();
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i].callBack(_event);
            }
        }

        private List<SuperFunctionUnit> GetUnits(GameObject _target, string _eventName)
        {
            if (ReferenceEquals(_target, null))
            {
                return null;
            }
            Dictionary<string, List<SuperFunctionUnit>> names;
            List<SuperFunctionUnit> units;
            if (dic2.TryGetValue(_target, out names) && names.TryGetValue(_eventName, out units))
            {
                return units;
            }
            return null;
        }

        private void Remove(SuperFunctionUnit _unit)
        {
            dic.Remove(_unit.id);
            Dictionary<string, List<SuperFunctionUnit>> names = dic2[_unit.target];
            List<SuperFunctionUnit> units = names[_unit.eventName];
            units.Remove(_unit);
            if (units.Count == 0)
            {
                names.Remove(_unit.eventName);
                if (names.Count == 0)
                {
                    dic2.Remove(_unit.target);
                }
            }
        }
    }
}
