/*
 * Turns one animation-event string into a SuperEvent and dispatches it from this GameObject
 * through SuperFunction. The text before the first '$' becomes the event name, and each later '$'
 * piece becomes one element of the event's data array.
 */
using Assets.Scripts.lib.superFunction;
using UnityEngine;

namespace game.modules.Shop
{
    public class ShopAnimationEvent : MonoBehaviour
    {

        public void DispatchAnimationEvent(string _eventName)
        {

            string[] _eventNameArr = _eventName.Split('$');
            DispatchAnimationEventHandler(_eventNameArr);
        }
        public void DispatchAnimationEventHandler(string[] strs)
        {
            string _name = strs[0];
            SuperEvent _event = new SuperEvent(_name);
            if (strs.Length > 1)
            {
                // For "open$3$x" the name is "open" and the data is {"3", "x"}. With no '$' in the
                // string, data is left unset.
                var _data = new object[strs.Length - 1];
                for (int i = 1; i < strs.Length; i++)
                {
                    _data[i - 1] = strs[i];
                }
                _event.data = _data;
            }
            SuperFunction.Instance.DispatchEvent(this.gameObject, _event);
        }
    }
}
