using System.Collections;
using UnityEngine;

namespace Assets.Scripts.game.common.ui
{
    /// <summary>
    /// Runs coroutines for code that is not a MonoBehaviour, on one hidden object that survives
    /// scene loads. Unity's null check is also true after the object is destroyed, so a fresh one
    /// is created then.
    /// </summary>
    public static class StartCoroutineManager
    {
        private static StartCoroutineScript _script;

        private static StartCoroutineScript Script
        {
            get
            {
                if (_script == null)
                {
                    GameObject go = new GameObject("StartCoroutineManager");
                    Object.DontDestroyOnLoad(go);
                    _script = go.AddComponent<StartCoroutineScript>();
                }
                return _script;
            }
        }

        public static Coroutine Start(IEnumerator _routine)
        {
            return Script.StartCoroutine(_routine);
        }

        /// <summary>
        /// Stops the coroutine that runs this very enumerator; another enumerator of the same
        /// method is a different coroutine and stops nothing.
        /// </summary>
        public static void Stop(IEnumerator _routine)
        {
            Script.StopCoroutine(_routine);
        }

        public static void StopAll()
        {
            Script.StopAllCoroutines();
        }
    }
}
