/*
 * Loads one asset once and shares it with every caller. The first request starts an AssetManager
 * load with GetAsset as its completion. Requests made while the load runs only queue their
 * callback. Later requests get the loaded data at once. Dispose unloads the data, and if the load
 * ends after Dispose, GetAsset unloads the result straight away.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.assetManager;
using UnityEngine;

namespace Assets.Scripts.lib.textureFactory
{
    /// <summary>
    /// Holds one texture or sprite and the callbacks waiting for it. type is -1 before the first
    /// request, 0 while loading and 1 once loaded. doNotDispose keeps it through Dispose(false).
    /// </summary>
    public class TextureFactoryUnit
    {
        string name;
        UnityEngine.Object data;
        public bool doNotDispose;
        List<Action<UnityEngine.Object>> callBackList = new List<Action<UnityEngine.Object>>();
        int type = -1;
        bool _isDispose = false;

        public TextureFactoryUnit(string _name)
        {
            name = _name;
        }

        public T GetTexture<T>(Action<T> _callBack) where T : UnityEngine.Object
        {
            Action<UnityEngine.Object> callBack = null;
            if (_callBack != null)
            {
                // The wrapper casts with 'as', so asking for a type other than the one loaded
                // gives the caller null.
                callBack = delegate (UnityEngine.Object _data) { _callBack(_data as T); };
            }
            if (type == -1)
            {
                type = 0;
                // A null callback is queued too; GetAsset skips it when it delivers.
                callBackList.Add(callBack);
                AssetManager.Instance.GetAsset<T>(name, GetAsset);
                return null;
            }
            else if (type == 0)
            {
                callBackList.Add(callBack);
                return null;
            }
            else
            {
                if (null != callBack)
                {
                    callBack(data);
                }
                return data as T;
            }
        }

        private void GetAsset(UnityEngine.Object _data)
        {
            data = _data;
            if (_isDispose)
            {
                // Disposed before the load ended: Dispose had already cleared the queue, so no
                // callback runs, and type stays 0, so later requests only queue.
                Dispose();
                return;
            }
            type = 1;
            // The loop runs over a copy, so a callback that changes callBackList, such as one that
            // calls Dispose, does not disturb the delivery.
            List<Action<UnityEngine.Object>> list = new List<Action<UnityEngine.Object>>(callBackList);
            callBackList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                if (null != list[i])
                {
                    list[i](data);
                }
            }
        }

        public void Dispose()
        {
            _isDispose = true;
            callBackList.Clear();
            if (null != data)
            {
                Resources.UnloadAsset(data);
                data = null;
            }
        }
    }
}
