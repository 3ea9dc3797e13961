using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.lib.audio
{
    /// <summary>
    /// Gives audio clips by their asset path, loading each once. Dispose forgets the loaded clips
    /// (clips still loading stay unless forced).
    /// </summary>
    public class AudioFactory
    {
        private static AudioFactory _Instance = null;

        public Dictionary<string, AudioFactoryUnit> dic;

        public AudioFactory()
        {
            dic = new Dictionary<string, AudioFactoryUnit>();
        }

        public static AudioFactory Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new AudioFactory();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// The clip at once when it is loaded, else null; _callBack gets it once it is there.
        /// </summary>
        public AudioClip GetClip(string _path, Action<AudioClip> _callBack)
        {
            AudioFactoryUnit unit;
            if (!dic.TryGetValue(_path, out unit))
            {
                unit = new AudioFactoryUnit(_path);
                dic.Add(_path, unit);
            }
            return unit.GetClip(_callBack);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="_force">强制摧毁: also the clips still loading</param>
        public void Dispose(bool _force = false)
        {
            List<string> arr = new List<string>();
            Dictionary<string, AudioFactoryUnit>.Enumerator e = dic.GetEnumerator();
            while (e.MoveNext())
            {
                if (!_force && e.Current.Value.IsLoading)
                {
                    continue;
                }
                e.Current.Value.Dispose();
                arr.Add(e.Current.Key);
            }
            for (int i = 0; i < arr.Count; i++)
            {
                dic.Remove(arr[i]);
            }
        }
    }
}
