using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.lib.materialFactoty
{
    /// <summary>
    /// Gives materials by their asset path, loading each once. Dispose forgets the loaded ones.
    /// </summary>
    public class MaterialFactory
    {
        private static MaterialFactory _Instance = null;

        public Dictionary<string, MaterialFactoryUnit> dic;

        public MaterialFactory()
        {
            dic = new Dictionary<string, MaterialFactoryUnit>();
        }

        public static MaterialFactory Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new MaterialFactory();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// The material at once when it is loaded, else null; _callBack gets it once it is there.
        /// </summary>
        public Material GetMaterial(string _path, Action<Material> _callBack)
        {
            MaterialFactoryUnit unit;
            if (!dic.TryGetValue(_path, out unit))
            {
                unit = new MaterialFactoryUnit(_path);
                dic.Add(_path, unit);
            }
            return unit.GetMaterial(_callBack);
        }

        /// <summary>
        /// Loads all the materials; once the last is there _callBack gets them in the order of the
        /// paths. The array given back is the same one, filled as the materials arrive.
        /// </summary>
        public Material[] GetMaterials(string[] _paths, Action<Material[]> _callBack)
        {
            Material[] result = new Material[_paths.Length];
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
                GetMaterial(_paths[i], delegate (Material _material)
                {
                    result[index] = _material;
                    oneLoadOver();
                });
            }
            // Counted last, so the callback cannot run before every request is made.
            oneLoadOver();
            return result;
        }

        /// <summary>
        /// 释放资源: forgets the loaded materials (those still loading stay).
        /// </summary>
        public void Dispose()
        {
            List<string> arr = new List<string>();
            Dictionary<string, MaterialFactoryUnit>.Enumerator e = dic.GetEnumerator();
            while (e.MoveNext())
            {
                if (e.Current.Value.IsLoading)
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
