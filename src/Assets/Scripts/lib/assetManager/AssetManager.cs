using System;
using System.Collections.Generic;
using Assets.Scripts.lib.wwwManager;
using UnityEngine;

namespace Assets.Scripts.lib.assetManager
{
    /// <summary>
    /// Loads assets by their project path ("Assets/Prefabs/..."). The asset index (DATA_NAME, the
    /// layout of AssetManagerDataFactory) tells which bundle holds an asset and which bundles it
    /// needs; one AssetManagerUnit per asset loads them and hands the asset to every caller waiting
    /// for it. Loads always finish on a later frame.
    /// </summary>
    public class AssetManager
    {
        /// <summary>
        /// File name of the asset index, read through WWWManager like the other data files.
        /// </summary>
        public const string DATA_NAME = "assetmanager.dat";

        private static AssetManager _Instance = null;

        /// <summary>
        /// Loads in progress, by asset name.
        /// </summary>
        public Dictionary<string, IAssetManagerUnit> dic;

        private Dictionary<string, AssetManagerData> dataDic;

        /// <summary>
        /// The hidden object that runs the loads.
        /// </summary>
        public AssetManagerScript script;

        public AssetManager()
        {
            dic = new Dictionary<string, IAssetManagerUnit>();
            dataDic = new Dictionary<string, AssetManagerData>();
        }

        public static AssetManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new AssetManager();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Makes the loading object and reads the asset index, then calls _callBack.
        /// </summary>
        public void Init(Action _callBack)
        {
            if (script == null)
            {
                GameObject go = new GameObject("AssetManagerGameObject");
                UnityEngine.Object.DontDestroyOnLoad(go);
                script = go.AddComponent<AssetManagerScript>();
            }
            Action<WWW> loadOver = delegate (WWW _www)
            {
                dataDic = AssetManagerDataFactory.GetData(_www.bytes);
                _www.Dispose();
                _callBack();
            };
            WWWManager.Instance.Load(DATA_NAME, loadOver);
        }

        /// <summary>
        /// The bundles of an asset. Bundle tools store asset names in lower case, so that spelling is
        /// tried when the name as given is not in the index. A name in neither form throws
        /// KeyNotFoundException.
        /// </summary>
        public AssetManagerData GetData(string _name)
        {
            AssetManagerData data;
            if (dataDic.TryGetValue(_name, out data))
            {
                return data;
            }
            return dataDic[_name.ToLower()];
        }

        /// <summary>
        /// Starts loading the asset, or joins the load already running for it; _callBack gets the
        /// asset once it is loaded. The asset never comes back at once, so the result is null.
        /// </summary>
        public T GetAsset<T>(string _name, Action<T> _callBack) where T : UnityEngine.Object
        {
            IAssetManagerUnit unit;
            if (!dic.TryGetValue(_name, out unit))
            {
                unit = new AssetManagerUnit<T>(_name);
                dic.Add(_name, unit);
            }
            // A name asked for as another type while it loads fails this cast.
            ((AssetManagerUnit<T>)unit).Load(_callBack);
            return null;
        }

        /// <summary>
        /// Drops the finished load of an asset, so the next request loads it again.
        /// </summary>
        public void RemoveUnit(string _name)
        {
            dic.Remove(_name);
        }
    }
}
