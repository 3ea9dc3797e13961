/*
 * Loads one asset of type T. Its bundle and dependency bundles come from AssetManager's table, and
 * all of them are loaded through AssetBundleManager. When every load has reported back,
 * AssetManager's script loads the asset from the main bundle. On completion the unit unloads the
 * bundles, removes itself from AssetManager and calls every queued callback. Only the first Load
 * starts work; later calls only add to the queue.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.assetBundleManager;
using Assets.Scripts.lib.assetManager;

using game.common.ui;

namespace Assets.Scripts.lib.assetManager
{
    public class AssetManagerUnit<T> : IAssetManagerUnit where T : UnityEngine.Object
    {
        AssetManagerData data;

        string name;


        List<Action<T>> callBackList = new List<Action<T>>();
        /// <summary>
        /// 
        /// // 0 当前正在加载
        // 1 当前加载完毕
        /// 
        /// </summary>
        int type = -1;

        public AssetManagerUnit(string _name)
        {

            name = _name;
            // The table lookup happens once, in the constructor. StartLoad and LoadOver both rely
            // on data being non-null.
            data = AssetManager.Instance.GetData(name);
        }

        public void Load(Action<T> _callBack)
        {
            callBackList.Add(_callBack);

            if (type == -1)
            {
                type = 0;
                StartLoad();
            }

        }

        private void StartLoad()
        {
            // The counter starts at 2: one for the main bundle and one for the final call at the
            // end of StartLoad. Each dependency adds 1. Example: with two dependencies it reaches
            // 4, and the main callback, the two dependency callbacks and the final call each
            // subtract 1. It reaches zero only after all of them, in whatever order they arrive.
            // The lambdas capture loadNum and pass it by ref, so they all share one variable.
            int loadNum = 2;


            AssetBundle assetBundle = null;
            Action<AssetBundle> callback = (_assetBundle) => {

                assetBundle = _assetBundle;

                GetAssetBundle(ref loadNum, assetBundle);

            };
            AssetBundleManager.Instance.Load(data.assetBundle, callback);

            if (data.assetBundleDep != null)
            {
                // Dependency callbacks pass the captured main bundle, not their own argument.
                // Whichever call brings the count to zero, the asset is loaded from the main
                // bundle, which has arrived by then.
                callback = delegate (AssetBundle _assetBundle)
                {
                    GetAssetBundle(ref loadNum, assetBundle);
                };
                for (int i = 0; i < data.assetBundleDep.Length; i++)
                {
                    // The count is raised before each Load, so a callback that runs synchronously
                    // cannot bring it to zero early.
                    loadNum++;
                    AssetBundleManager.Instance.Load(data.assetBundleDep[i], callback);
                }
            }

            GetAssetBundle(ref loadNum, assetBundle);
        }

        private void GetAssetBundle(ref int _loadNum, AssetBundle _assetBundle)
        {
            _loadNum--;

            if (_loadNum == 0)
            {
                AssetManager.Instance.script.Load<T>(name, _assetBundle, LoadOver);
            }
        }

        private void LoadOver(T _asset)
        {

            // The bundles are released once the asset has been extracted. AssetBundleManager skips
            // names listed in NoDestroyPacker.
            AssetBundleManager.Instance.Unload(data.assetBundle);
            if (data.assetBundleDep != null)
            {
                for (int i = 0; i < data.assetBundleDep.Length; i++)
                {
                    AssetBundleManager.Instance.Unload(data.assetBundleDep[i]);
                }
            }
            // The unit is removed before the callbacks run, so a callback that requests the same
            // asset gets a new unit.
            AssetManager.Instance.RemoveUnit(name);
            foreach (Action<T> _callBack in callBackList)
            {
                _callBack(_asset);
            }
            callBackList.Clear();
        }
    }
}
