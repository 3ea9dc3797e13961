using System;
using System.Collections.Generic;
using Assets.Scripts.lib.wwwManager;
using UnityEngine;

namespace Assets.Scripts.lib.assetBundleManager
{
    /// <summary>
    /// One asset bundle, loaded from AssetBundleManager.path + its name through WWWManager. type is
    /// -1 while not loaded, 0 while loading and 1 once loaded; callers that come while it loads
    /// wait for the same load. After Unload the next Load reads the bundle again.
    /// </summary>
    public class AssetBundleManagerUnit
    {
        string name;
        AssetBundle assetBundle;
        List<Action<AssetBundle>> callBackList = new List<Action<AssetBundle>>();
        int type = -1;

        public AssetBundleManagerUnit(string _name)
        {
            name = _name;
        }

        public void Load(Action<AssetBundle> _callBack)
        {
            if (type == 1)
            {
                _callBack(assetBundle);
                return;
            }
            callBackList.Add(_callBack);
            if (type == -1)
            {
                type = 0;
                WWWManager.Instance.Load(AssetBundleManager.path + name, LoadOver);
            }
        }

        private void LoadOver(WWW _www)
        {
            if (_www.error != null)
            {
                SuperDebug.LogError("AssetBundle load error: " + name + " " + _www.error);
            }
            assetBundle = _www.assetBundle;
            type = 1;
            List<Action<AssetBundle>> list = new List<Action<AssetBundle>>(callBackList);
            callBackList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                list[i](assetBundle);
            }
        }

        /// <summary>
        /// Frees the bundle; assets already taken from it stay.
        /// </summary>
        public void Unload()
        {
            Unload(false);
        }

        /// <summary>
        /// Frees the bundle and every asset taken from it.
        /// </summary>
        public void UnloadTrue()
        {
            Unload(true);
        }

        private void Unload(bool _unloadAllLoadedObjects)
        {
            if (type != 1)
            {
                return;
            }
            if (assetBundle != null)
            {
                assetBundle.Unload(_unloadAllLoadedObjects);
                assetBundle = null;
            }
            type = -1;
        }
    }
}
