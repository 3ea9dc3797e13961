/*
 * Tracks the load of one animation clip through type: -1 not started, 0 loading, 1 loaded. The
 * first GetAnimationClip queues its callback and requests the clip from AssetManager with GetAsset
 * as the completion handler. Calls made during the load only queue their callbacks. Once GetAsset
 * has stored and named the clip and flushed the queue, calls get the clip synchronously. Dispose
 * unloads the clip and sets a flag, so a load that finishes later is discarded instead of
 * delivered.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.assetManager;
using game.common.ui;
using UnityEngine;


namespace Assets.Scripts.lib.animatorFactoty
{
    public class AnimationClipFactoryUnit
    {
        string name;
        UnityEngine.AnimationClip data;
        /// <summary>
        /// Reference count changed only through AddUseNum and DelUseNum. The factory's Dispose
        /// reads it to decide whether this unit may be released.
        /// </summary>
        public int useNum = 0;
        List<Action<UnityEngine.AnimationClip>> callBackList = new List<Action<UnityEngine.AnimationClip>>();
        /// <summary>
        /// 
        /// // 0 当前正在加载
        // 1 当前加载完毕
        /// 
        /// </summary>
        int type = -1;
        public AnimationClipFactoryUnit(string _name)
        {
            name = _name;
        }

        public UnityEngine.AnimationClip GetAnimationClip(string _path, Action<UnityEngine.AnimationClip> _callBack)
        {
            if (type == -1)
            {
                type = 0;
                callBackList.Add(_callBack);
                // The callback is queued before the request starts, so it is already in the list
                // if GetAsset fires synchronously.
                return AssetManager.Instance.GetAsset<UnityEngine.AnimationClip>(name, GetAsset);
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

        bool _isDispose = false;

        /// <summary>
        /// If the unit was disposed while loading, the clip that arrives is unloaded straight away
        /// and the queued callbacks are never called.
        /// </summary>
        private void GetAsset(UnityEngine.AnimationClip _data)
        {
            data = _data;
            if (_isDispose)
            {
                Dispose();
            }
            else
            {
                // The clip takes the path string as its name.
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
                // Clearing data after unloading means a second Dispose call skips the unload.
                Resources.UnloadAsset(data);
                data = null;
            }
        }
    }
}
