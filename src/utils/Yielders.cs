/*
 * Caches coroutine yield instructions so they are reused rather than allocated on each yield. One
 * end-of-frame instance and one fixed-update instance are shared, and one WaitForSeconds is kept
 * for each distinct duration. Cached entries are never removed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace utils
{
    public class Yielders : MonoBehaviour
    {
        private static Dictionary<float, WaitForSeconds> _timeInterval = new Dictionary<float, WaitForSeconds>(100, new FloatComparer());
        private static WaitForEndOfFrame _endOfFrame = new WaitForEndOfFrame();
        private static WaitForFixedUpdate _fixedUpdate = new WaitForFixedUpdate();

        public static WaitForEndOfFrame EndOfFrame
        {
            get { return _endOfFrame; }
        }

        public static WaitForFixedUpdate FixedUpdate
        {
            get { return _fixedUpdate; }
        }

        public static WaitForSeconds WaitForSeconds(float seconds)
        {
            WaitForSeconds _seconds;
            // Calling WaitForSeconds(0.5f) twice returns the same object, while 0.5f and 0.49f get
            // separate entries.
            if (!_timeInterval.TryGetValue(seconds, out _seconds))
                _timeInterval.Add(seconds, _seconds = new WaitForSeconds(seconds));
            return _seconds;
        }

        private class FloatComparer : IEqualityComparer<float>
        {
            /// <summary>
            /// Exact equality, so durations are matched only when their float values are identical.
            /// </summary>
            bool IEqualityComparer<float>.Equals(float x, float y)
            {
                return x == y;
            }

            int IEqualityComparer<float>.GetHashCode(float obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
