using System;
using System.Collections.Generic;
using Assets.Scripts.lib.assetManager;
using UnityEngine;

namespace Assets.Scripts.lib.animatorFactoty
{
    /// <summary>
    /// Holds one animator controller and the callbacks waiting for it. type is -1 before the first
    /// request, 0 while loading and 1 once loaded.
    /// </summary>
    public class AnimatorFactoryUnit
    {
        string name;
        RuntimeAnimatorController data;
        public int useNum = 0;
        List<Action<RuntimeAnimatorController>> callBackList = new List<Action<RuntimeAnimatorController>>();
        int type = -1;
        bool _isDispose = false;

        public AnimatorFactoryUnit(string _name)
        {
            name = _name;
        }

        public RuntimeAnimatorController GetAnimator(string _path, Action<RuntimeAnimatorController> _callBack)
        {
            if (type == -1)
            {
                type = 0;
                callBackList.Add(_callBack);
                return AssetManager.Instance.GetAsset<RuntimeAnimatorController>(name, GetAsset);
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

        private void GetAsset(RuntimeAnimatorController _data)
        {
            data = _data;
            // A unit disposed while loading throws the controller away and runs no callbacks.
            if (_isDispose)
            {
                Dispose();
            }
            else
            {
                // The controller is renamed to its path, which AnimatorFactory's use counts look up.
                data.name = name;
                type = 1;
                for (int i = 0; i < callBackList.Count; i++)
                {
                    if (null != callBackList[i])
                    {
                        callBackList[i](data);
                    }
                }
                callBackList.Clear();
            }
        }

        public void DelUseNum()
        {
            useNum--;
        }

        public void AddUseNum()
        {
            useNum++;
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
