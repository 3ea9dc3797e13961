using Assets.Scripts.lib.superFunction;
using UnityEngine;

namespace game.common
{
    /// <summary>
    /// Sends a named event on its own object through SuperFunction, so that listeners of the
    /// object hear its animation events (a clip event calls Trigger by name, e.g. "stop" at the end
    /// of a panel's tween) and the timed events of EffectTrigger.
    /// </summary>
    public class AnimationTrigger : MonoBehaviour
    {
        public void Trigger(string eventName)
        {
            SuperFunction.Instance.DispatchEvent(gameObject, new SuperEvent(eventName));
        }

        /// <summary>
        /// The event carries the parameters as its data (null when there are none).
        /// </summary>
        public void TriggerParam(string eventName, string[] param)
        {
            var se = new SuperEvent(eventName);
            se.data = param;
            SuperFunction.Instance.DispatchEvent(gameObject, se);
        }
    }
}
