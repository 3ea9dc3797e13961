/*
 * Loads one audio clip through AssetManager on the first request and hands it to every caller.
 * Callers that arrive during the load are queued and all called when GetAsset receives the clip;
 * later callers get it at once. Dispose drops the clip and the queued callbacks, and a load that
 * finishes after Dispose is thrown away.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.assetManager;
using UnityEngine;

namespace Assets.Scripts.lib.audio
{
    /// <summary>
    /// Holds one audio clip and the callbacks waiting for it. type is -1 before the first request,
    /// 0 while loading and 1 once loaded.
    /// </summary>
    public class AudioFactoryUnit
    {
        string name;
        AudioClip data;
        List<Action<AudioClip>> callBackList = new List<Action<AudioClip>>();
        int type = -1;
        bool _isDispose = false;

        public AudioFactoryUnit(string _name)
        {
            name = _name;
        }

        public bool IsLoading
        {
            get { return type == 0; }
        }

        public AudioClip GetClip(Action<AudioClip> _callBack)
        {
            if (type == -1)
            {
                type = 0;
                callBackList.Add(_callBack);
                // AssetManager.GetAsset always returns null, so the first caller gets null here
                // and receives the clip later through GetAsset.
                return AssetManager.Instance.GetAsset<AudioClip>(name, GetAsset);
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

        private void GetAsset(AudioClip _data)
        {
            data = _data;
            if (_isDispose)
            {
                Dispose();
                return;
            }
            type = 1;
            // The queue is copied and cleared before the calls, so a callback that calls GetClip
            // again sees type 1 and is served at once instead of changing the list being looped
            // over.
            List<Action<AudioClip>> list = new List<Action<AudioClip>>(callBackList);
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
        /// Forgets the clip; a source still playing it keeps it.
        /// </summary>
        public void Dispose()
        {
            _isDispose = true;
            callBackList.Clear();
            data = null;
        }
    }
}
