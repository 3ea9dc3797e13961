/*
 * Keeps a single lazily created manager that starts EffectUnit playbacks and holds each unit it
 * started. A unit leaves the list when it deletes itself on its last stop event, or through
 * ClearAll.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.common.effect
{
    public class EffectManager
    {

        static private EffectManager _instance;
        private List<EffectUnit> effectList = new List<EffectUnit>();
        public static EffectManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EffectManager();
                }
                return _instance;
            }
        }

        public void PlayEffect(int effectId, GameObject go, Action<int> callBack = null, SkillObj skillObj = null, Action<EffectUnit> loadEffectOk = null)
        {
            // Ids of zero or below start nothing and add nothing to the list.
            if (effectId > 0)
            {
                EffectUnit un = new EffectUnit();
                un.PlayEffect(effectId, go, callBack, skillObj, loadEffectOk);
                effectList.Add(un);
            }
        }
        public void DeleteEffect(EffectUnit unit)
        {
            effectList.Remove(unit);
            unit.Destroy();
        }
        public void ClearAll()
        {
            int len = effectList.Count;
            List<EffectUnit> delList = new List<EffectUnit>();
            for (int i = 0; i < len; i++)
            {
                // Units are gathered first because DeleteEffect removes from effectList, which
                // would shift indices during this loop. Units whose MyDestroy is true stay in the
                // list.
                if (!effectList[i].MyDestroy)
                {
                    delList.Add(effectList[i]);
                }
            }
            foreach (EffectUnit unit in delList)
            {
                DeleteEffect(unit);
            }
            delList.Clear();
        }



    }
}
