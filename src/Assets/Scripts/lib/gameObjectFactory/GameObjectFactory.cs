using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.lib.gameObjectFactory
{
    /// <summary>
    /// Gives copies of prefabs by their asset path, loading each prefab once and keeping it while
    /// it is in use (see GameObjectFactoryUnit for the use counts). Dispose frees the prefabs no
    /// one uses.
    /// </summary>
    public class GameObjectFactory
    {
        private static GameObjectFactory _Instance = null;

        /// <summary>
        /// Keyed by the prefab's asset path.
        /// </summary>
        public Dictionary<string, GameObjectFactoryUnit> dic;

        public GameObjectFactory()
        {
            dic = new Dictionary<string, GameObjectFactoryUnit>();
        }

        public static GameObjectFactory Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new GameObjectFactory();
                }
                return _Instance;
            }
        }

        private GameObjectFactoryUnit GetUnit(string _path)
        {
            GameObjectFactoryUnit unit;
            if (!dic.TryGetValue(_path, out unit))
            {
                unit = new GameObjectFactoryUnit(_path);
                dic.Add(_path, unit);
            }
            return unit;
        }

        /// <summary>
        /// A new copy of the prefab (with _isCreate false: the prefab itself, e.g. to preload it).
        /// It comes back at once when the prefab is already loaded, else null, and goes to
        /// onLoadMsgCompleted when it is there. With _addUseNum the request counts as a use of the
        /// prefab; a counted copy gives its use back when it is destroyed.
        /// </summary>
        public GameObject GetGameObject(string _path, Action<GameObject> onLoadMsgCompleted = null, bool _isCreate = true, bool _addUseNum = true)
        {
            return GetUnit(_path).GetGameObject(onLoadMsgCompleted, _isCreate, _addUseNum);
        }

        /// <summary>
        /// Loads all the prefabs; once the last is there _callBack gets them in the order of the
        /// paths (copies with _isCreate). Each path counts as one use.
        /// </summary>
        public void GetGameObjects(string[] _paths, Action<GameObject[]> _callBack, bool _isCreate = false)
        {
            GameObject[] result = new GameObject[_paths.Length];
            int loadNum = _paths.Length + 1;
            Action oneLoadOver = delegate ()
            {
                loadNum--;
                if (loadNum == 0 && _callBack != null)
                {
                    _callBack(result);
                }
            };
            for (int i = 0; i < _paths.Length; i++)
            {
                int index = i;
                GetGameObject(_paths[i], delegate (GameObject _go)
                {
                    result[index] = _go;
                    oneLoadOver();
                }, _isCreate, true);
            }
            // This last count comes after every request, so the callback cannot run while requests
            // are still being made, even when the prefabs are all loaded already.
            oneLoadOver();
        }

        /// <summary>
        /// Loads the prefab without making a copy or counting a use, then calls _callBack.
        /// </summary>
        public void PreloadGameObject(string _path, Action _callBack)
        {
            GetGameObject(_path, delegate (GameObject _go)
            {
                if (_callBack != null)
                {
                    _callBack();
                }
            }, false, false);
        }

        /// <summary>
        /// 释放没有用过的资源
        /// </summary>
        /// <param name="_force">强制摧毁: also the prefabs in use</param>
        public void Dispose(bool _force = false)
        {
            List<string> arr = new List<string>();
            Dictionary<string, GameObjectFactoryUnit>.Enumerator e = dic.GetEnumerator();
            while (e.MoveNext())
            {
                if (!_force && e.Current.Value.useNum != 0)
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

        /// <summary>
        /// Frees the prefab of this path whether it is in use or not.
        /// </summary>
        public void DisposeGameObjectByPath(string _path)
        {
            GameObjectFactoryUnit unit;
            if (dic.TryGetValue(_path, out unit))
            {
                unit.Dispose();
                dic.Remove(_path);
            }
        }
    }
}
