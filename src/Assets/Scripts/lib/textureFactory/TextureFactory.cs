using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.lib.textureFactory
{
    /// <summary>
    /// Gives textures and sprites by their asset path, loading each once. Dispose frees them,
    /// except those asked for with _doNotDispose unless forced.
    /// </summary>
    public class TextureFactory
    {
        private static TextureFactory _Instance = null;

        public Dictionary<string, TextureFactoryUnit> dic;

        public TextureFactory()
        {
            dic = new Dictionary<string, TextureFactoryUnit>();
        }

        public static TextureFactory Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new TextureFactory();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// The texture (or sprite) at once when it is loaded, else null; _callBack gets it once it is
        /// there. _doNotDispose keeps it through Dispose(false).
        /// </summary>
        public T GetTexture<T>(string _path, Action<T> _callBack, bool _doNotDispose = false) where T : UnityEngine.Object
        {
            TextureFactoryUnit unit;
            if (!dic.TryGetValue(_path, out unit))
            {
                unit = new TextureFactoryUnit(_path);
                dic.Add(_path, unit);
            }
            if (_doNotDispose)
            {
                unit.doNotDispose = true;
            }
            return unit.GetTexture<T>(_callBack);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="_force">强制摧毁: also the ones kept with doNotDispose</param>
        public void Dispose(bool _force = false)
        {
            List<string> arr = new List<string>();
            Dictionary<string, TextureFactoryUnit>.Enumerator e = dic.GetEnumerator();
            while (e.MoveNext())
            {
                if (!_force && e.Current.Value.doNotDispose)
                {
                    continue;
                }
                arr.Add(e.Current.Key);
            }
            Remove(arr);
        }

        /// <summary>
        /// Frees every texture whose path starts with one of the given folders, kept ones too.
        /// </summary>
        public void DisposeUnitByPath(string[] _paths)
        {
            List<string> arr = new List<string>();
            Dictionary<string, TextureFactoryUnit>.Enumerator e = dic.GetEnumerator();
            while (e.MoveNext())
            {
                for (int i = 0; i < _paths.Length; i++)
                {
                    if (e.Current.Key.StartsWith(_paths[i]))
                    {
                        arr.Add(e.Current.Key);
                        break;
                    }
                }
            }
            Remove(arr);
        }

        private void Remove(List<string> _arr)
        {
            for (int i = 0; i < _arr.Count; i++)
            {
                dic[_arr[i]].Dispose();
                dic.Remove(_arr[i]);
            }
        }
    }
}
