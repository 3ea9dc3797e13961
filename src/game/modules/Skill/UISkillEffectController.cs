/*
 * Pools UI particle effects for the skill tree by prefab name, keeping idle objects in
 * _effectPoolDic and active ones in _effectUseDic under the same key. The show methods take an
 * object from GetEffect and, through AddEvent, return it to the pool when it raises 'effect_stop'.
 * The move method instead returns it when its tween ends. Dispose cancels running moves, then
 * destroys every pooled and active object.
 */
using System.Collections.Generic;
using  UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using MsgPb;
using DG.Tweening;
using System;

namespace game.modules.skill
{
    /// <summary>
    /// 技能树 界面特效控制器
    /// </summary>
    public class UISkillEffectController
    {
        /// <summary>
        /// Only these four names get pool lists; GetEffect returns null for any other name.
        /// </summary>
        public UISkillEffectController()
        {
            _effectPoolDic.Add("eff_ui_line4", new List<GameObject>());
            _effectPoolDic.Add("eff_ui_line3", new List<GameObject>());
            _effectPoolDic.Add("eff_ui_bollRoot_upgrade", new List<GameObject>());
            _effectPoolDic.Add("eff_ui_line5", new List<GameObject>());
            _effectUseDic.Add("eff_ui_line4",new List<GameObject>());
            _effectUseDic.Add("eff_ui_line3",new List<GameObject>());
            _effectUseDic.Add("eff_ui_bollRoot_upgrade",new List<GameObject>());
            _effectUseDic.Add("eff_ui_line5",new List<GameObject>());

        }

        private static UISkillEffectController _instance;

        /// <summary>
        /// Created lazily on first access and never reset, so after Dispose empties the pools the
        /// same instance is reused.
        /// </summary>
        public static UISkillEffectController Instance
        {
            get { return _instance ?? (_instance = new UISkillEffectController()); }
        }

        /// <summary>
        /// Idle, deactivated effects for each name, waiting for reuse.
        /// </summary>
        private Dictionary<string, List<GameObject>> _effectPoolDic = new Dictionary<string, List<GameObject>>();

        /// <summary>
        /// Effects currently handed out; each return path moves an object from here back to the
        /// pool list.
        /// </summary>
        private Dictionary<string, List<GameObject>> _effectUseDic = new Dictionary<string, List<GameObject>>();




        /// <summary>
        /// 显示2d特效，返回特效
        /// </summary>
        public void Show2DEffectByName(string effectName, GameObject root, Action<GameObject> callBack)
        {
             GameObject effect = GetEffect(effectName, root);
            AddEvent(effectName,effect);
            if (callBack != null)
            {
                callBack(effect);
            }
           
        }

        /// <summary>
        /// 显示3d特效，返回特效
        /// </summary>
        public void Show3DEffectByName(string effectName, GameObject root, Action<GameObject> callBack,Vector3 pos)
        {

            GameObject effect = GetEffect(effectName, root);
            AddEvent(effectName,effect);
            // The position is set after GetEffect and in world space, so it overrides wherever the
            // effect sat under its parent.
            effect.transform.position = pos;
            if (callBack != null)
            {
                callBack(effect);
            }
        }

        /// <summary>
        /// Duration is distance divided by speed, so 10 units at speed 5 takes 2 seconds. A speed
        /// of 0 gives an infinite or NaN duration. On completion the callback, if given, is invoked,
        /// and then the effect goes back to the pool.
        /// </summary>
        public void Move3DEffectByName(string effectName, GameObject root, Action<GameObject> callBack,Vector3 startPos ,Vector3 endPos,float moveSpeed)
        {
            // This method does not call AddEvent, so the effect goes back to the pool only when
            // the tween completes.
            GameObject effecObj = GetEffect(effectName, root);
            float time = Vector3.Distance(startPos, endPos)/moveSpeed;
            SuperDebug.Log(Vector3.Distance(startPos, endPos)+"  "+moveSpeed+"  "+time);
            int tag = SuperTween.Instance.To(startPos, endPos, time,
                (Vector3 v) => {
                    effecObj.transform.position = v;
                }, () =>
                {
                    if (callBack != null)
                    {
                        callBack(effecObj);
                    }
                    effecObj.SetActive(false);
                    _effectPoolDic[effectName].Add(effecObj);
                    _effectUseDic[effectName].Remove(effecObj);
                  
                });
            // Tagging every move with 'MoveTag' lets Dispose cancel all unfinished moves at once.
            SuperTween.Instance.SetTag(tag, "MoveTag");

        }


        /// <summary>
        /// Reuses the oldest pooled object by removing index 0 and reactivating it. A reused object
        /// keeps its earlier parent, so root only applies to a newly instantiated one, which is
        /// attached with its local transform kept.
        /// </summary>
        private GameObject GetEffect(string effectName, GameObject root)
        {
             List<GameObject> list = null;
             GameObject effect = null;
            //缓存列表有该类对象 则取出对象 返回 反之则实例化后返回
            if (_effectPoolDic.TryGetValue(effectName, out list))
            {
                if (list.Count > 0)
                {
                    GameObject targetEffect = list[0];
                    _effectUseDic[effectName].Add(targetEffect);
                    _effectPoolDic[effectName].RemoveAt(0);
                    targetEffect.SetActive(true);
                    effect = targetEffect;
                }
                else
                {
                    GameObject targetEffect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/" + effectName + ".prefab", null, true);
                    targetEffect.transform.SetParent(root.transform, false);
                    _effectUseDic[effectName].Add(targetEffect);
                    effect = targetEffect;
                }
            }

            return effect;
        }


        public void AddEvent(string effectName,GameObject effect)
        {
            // The handler removes itself after returning the effect to the pool, and the next show
            // adds a new one.
            SuperFunction.Instance.AddEventListener(effect, "effect_stop", (se) =>
            {
                effect.SetActive(false);
                _effectPoolDic[effectName].Add(effect);
                _effectUseDic[effectName].Remove(effect);
                SuperFunction.Instance.RemoveEventListener(effect, "effect_stop");
                SuperDebug.LogWarning(" _effectPoolDic[effectName]" + _effectPoolDic[effectName].Count + "             _effectUseDic[effectName]" + _effectUseDic[effectName].Count);
            });
        }


        public void Dispose()
        {
            SuperTween.Instance.RemoveWithTag("MoveTag",false);
            //使用中的对象全部返回对象池
            foreach (KeyValuePair<string, List<GameObject>> keyValuePair in _effectPoolDic)
            {
                // Moving in-use objects into the pool first means the destroy loop below reaches
                // every tracked effect.
                keyValuePair.Value.AddRange(_effectUseDic[keyValuePair.Key]);
                _effectUseDic[keyValuePair.Key].Clear();
            }

            //遍历对象池的对象 销毁
            foreach (KeyValuePair<string, List<GameObject>> keyValuePair in _effectPoolDic)
            {
                for (int i = 0; i < keyValuePair.Value.Count; i++)
                {
                    GameObject.Destroy(keyValuePair.Value[i]);
                }

                // The lists are cleared but the keys stay, so later calls instantiate new objects
                // under the same names.
                keyValuePair.Value.Clear();
            }
        }
    }
}
