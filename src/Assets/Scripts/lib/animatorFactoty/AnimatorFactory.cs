/*
 * Caches RuntimeAnimatorController loads per path in a singleton that is created on first use.
 * GetAnimator creates or reuses an AnimatorFactoryUnit for the path and hands the request and
 * callback to it. Use counts are adjusted by passing the controller itself. Dispose releases units
 * whose count is zero, or every unit when forced, and removes them, so a later request for that
 * path starts a new load.
 */
using UnityEngine;
using System.Collections.Generic;
using game.common.ui;
using System;
using Assets.Scripts.lib.assetManager;

namespace Assets.Scripts.lib.animatorFactoty
{
    //提供动画数据工厂
    public class AnimatorFactory
    {
        private static AnimatorFactory _Instance = null;

        /// <summary>
        /// Keyed by the path string passed to GetAnimator.
        /// </summary>
        public Dictionary<string, AnimatorFactoryUnit> dic;
 


        public AnimatorFactory() {
            dic = new Dictionary<string, AnimatorFactoryUnit>();
        }

        public static AnimatorFactory Instance {
            get {
            
                if (_Instance == null)
                {
                    _Instance = new AnimatorFactory();
                }
                return _Instance;
            }
        }
       
        public RuntimeAnimatorController GetAnimator(string _path, Action<RuntimeAnimatorController> _callBack)
        {
            AnimatorFactoryUnit unit = null;
            if (!dic.ContainsKey(_path))
            {
                unit = new AnimatorFactoryUnit(_path);
                dic.Add(_path, unit);
            }
            else
            {
                unit = dic[_path];
            }
            // Whether a controller comes back immediately or only through the callback is decided
            // by the unit.
            return unit.GetAnimator(_path, _callBack);
        }


        /// <summary>
        /// The lookup uses the controller's name, not a path. The counter changes only when that
        /// name equals the key the controller was requested under. Otherwise the call does nothing.
        /// </summary>
        public void AddUseNum(RuntimeAnimatorController _animatorController)
        {
            if (dic.ContainsKey(_animatorController.name))
            {
                dic[_animatorController.name].AddUseNum();
            }
        }

        public void DelUseNum(RuntimeAnimatorController _animatorController)
        {
            if (dic.ContainsKey(_animatorController.name))
            {
                dic[_animatorController.name].DelUseNum();
            }
        }

        /// <summary>
        /// 释放没有用过的资源
        /// </summary>
        /// <param name="_force">强制摧毁</param>
        public void Dispose(bool _force = false)
        {
            // Keys are gathered during enumeration and removed afterwards, because changing the
            // Dictionary inside the loop invalidates the enumerator.
            List<string> arr = new List<string>();
            Dictionary<string, AnimatorFactoryUnit>.Enumerator e = dic.GetEnumerator();
            while (e.MoveNext())
            {
                // A forced dispose ignores use counts. Otherwise only units with a count of
                // exactly zero are released.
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
