/*
 * Loads one material through AssetManager on the first request and keeps it for later requests.
 * type goes from -1 to 0 in GetMaterial and from 0 to 1 in GetAsset. Callbacks queued while
 * loading run in their order once it arrives. A Dispose during loading makes GetAsset drop the
 * material and answer no callback.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.assetManager;
using UnityEngine;

namespace Assets.Scripts.lib.materialFactoty
{
    /// <summary>
    /// Holds one material and the callbacks waiting for it. type is -1 before the first request, 0
    /// while loading and 1 once loaded.
    /// </summary>
    public class MaterialFactoryUnit
    {
        string name;
        Material data;
        List<Action<Material>> callBackList = new List<Action<Material>>();
        int type = -1;
        bool _isDispose = false;

        public MaterialFactoryUnit(string _name)
        {
            name = _name;
        }

        public bool IsLoading
        {
            get { return type == 0; }
        }

        public Material GetMaterial(Action<Material> _callBack)
        {
            if (type == -1)
            {
                type = 0;
                callBackList.Add(_callBack);
                // The state changes and the callback is queued before the call, so a GetAsset that
                // runs at once inside it still answers this request.
                return AssetManager.Instance.GetAsset<Material>(name, GetAsset);
            }
            else if (type == 0)
            {
                callBackList.Add(_callBack);
                return null;
            }
            else
            {
                if (null != _callBack)
                {
                    _callBack(data);
                }
                return data;
            }
        }

        private void GetAsset(Material _data)
        {
            data = _data;
            if (_isDispose)
            {
                Dispose();
                return;
            }
            type = 1;
            // The copy lets a callback request again safely; that request is answered at once, as
            // type is already 1.
            List<Action<Material>> list = new List<Action<Material>>(callBackList);
            callBackList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                if (null != list[i])
                {
                    list[i](data);
                }
            }
        }

        /// <summary>
        /// Forgets the material; renderers using it keep it.
        /// </summary>
        public void Dispose()
        {
            _isDispose = true;
            callBackList.Clear();
            data = null;
        }
    }
}
