/*
 * Keeps one AnimationClipFactoryUnit per clip path in a singleton that is created on first use.
 * GetAnimationClip creates or reuses the unit for a path and hands the request to it, so repeated
 * requests for the same path share a single load. Callers raise and lower a per-path use counter.
 * Dispose releases units whose counter is zero, or every unit when forced, and removes them from
 * the dictionary, so a later request for that path starts a new load.
 */
using UnityEngine;
using System.Collections.Generic;
using game.common.ui;
using System;
using Assets.Scripts.lib.assetManager;

namespace Assets.Scripts.lib.animatorFactoty
{
    //提供动画数据工厂
    public class AnimationClipFactory
    {
        private static AnimationClipFactory _Instance = null;

        /// <summary>
        /// Keyed by the full clip path. AddUseNum and DelUseNum look units up by the same key.
        /// </summary>
        public Dictionary<string, AnimationClipFactoryUnit> dic;


        public AnimationClipFactory() {
            dic = new Dictionary<string, AnimationClipFactoryUnit>();
        
        }

        public static AnimationClipFactory Instance {
            get {
            
                if (_Instance == null)
                {
                    _Instance = new AnimationClipFactory();
                }

                return _Instance;
            }
        }
       

        /// <summary>
        /// 获取动画列表，动画列表，在生成动画的时候直接赋值过去，
        /// 当然也有动画列表在动态加载完成后返回的，
        /// 当然，一般动画列表，是根据动画命清晰，一般不太会重复
        /// </summary>
        /// <param name="_path">动画的全路径，用于加载</param>
        /// <param name="_callBack">动画加载完成后的回调</param>
        /// <returns>返回动画列表</returns>
        public AnimationClip GetAnimationClip(string _path, Action<AnimationClip> _callBack = null)
        {
            AnimationClipFactoryUnit unit = null;
            if (!dic.ContainsKey(_path))
            {
                unit = new AnimationClipFactoryUnit(_path);
                dic.Add(_path, unit);
            }
            else
            {
                unit = dic[_path];
            }
            // The return value depends on the unit's state: the cached clip once loading has
            // finished, null while a load is pending. The callback gets the clip in both cases,
            // either immediately or when the load completes.
            return unit.GetAnimationClip(_path, _callBack); ;
        }


        /// <summary>
        /// A path that was never requested is ignored, so counting only takes effect after
        /// GetAnimationClip has created the unit.
        /// </summary>
        public void AddUseNum(string path)
        {
            if (dic.ContainsKey(path))
            {
                dic[path].AddUseNum();
            }
        }

        public void DelUseNum(string path)
        {
            if (dic.ContainsKey(path))
            {
                dic[path].DelUseNum();
            }
        }

        /// <summary>
        /// 释放没有用过的资源
        /// </summary>
        /// <param name="_force">强制摧毁</param>
        public void Dispose(bool _force = false)
        {
            // Keys are collected first and removed after the loop, because removing from a
            // Dictionary while enumerating it invalidates the enumerator.
            List<string> arr = new List<string>();
            Dictionary<string, AnimationClipFactoryUnit>.Enumerator e = dic.GetEnumerator();
            while (e.MoveNext())
            {
                // The count is compared with exactly zero. A negative count caused by extra
                // DelUseNum calls keeps the unit unless the disposal is forced.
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

    }
}
