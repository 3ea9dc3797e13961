/*
 * Turns animation event strings into events on its own GameObject and plays effects or sounds from
 * them. A string such as "playeffect$101$102" is split on '$': the first part names the event and
 * the rest become string data. Init must be called to subscribe the effect and sound handlers;
 * each converts every data value to an integer and plays only positive ids. Dispose unsubscribes
 * before destroying the object.
 */
using UnityEngine;
using game.modules.hero;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.eventBus;
using System;
using game.modules;
using jalvonia.game.common.manager;
using Assets.Scripts.game.modules.DailyActivity;
using game.modules.shop;
using game.modules.fashion;
using game.common;
using game.common.effect;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using utils;
using game.common.info.data;
using gameObjectFactory  =  Assets.Scripts.lib.gameObjectFactory;

namespace game.modules.drawcard
{
    /// <summary>
    /// 当播放动画时，发送事件到这里
    /// </summary>
    public class CardShowAnimController : MonoBehaviour
    {
        
        /// <summary>
        /// These names must match the first part of the animation event string.
        /// </summary>
        private const string PLAYEFFECT   = "playeffect";
        private const string PALYSOUND    = "play_hero_sound";

        public void DispatchDrawCardEvent(string _eventName)
        {
            string[] array = _eventName.Split(new char[] { '$' });
            DispatchAnimationEventHandler(array);
        }


        public void DispatchAnimationEventHandler(string[] strs)
        {
            string eventName = strs[0];
            SuperEvent se = new SuperEvent(eventName);
            // With no '$' in the string, the event carries no data array.
            if (strs.Length > 1)
            {
                object[] arr = new object[strs.Length-1];
                for (int i = 1; i < strs.Length; i++)
                {
                    arr[i-1] = strs[i];
                }
                se.data = arr;
            }
            SuperFunction.Instance.DispatchEvent(this.gameObject, se);
        }

        public void Init()
        {
            SuperFunction.Instance.AddEventListener(this.gameObject, PLAYEFFECT, OnPlayEffect);       
            SuperFunction.Instance.AddEventListener(this.gameObject, PALYSOUND, OnPlaySound);       
        }
        
        private void OnPlayEffect(SuperEvent se)
        {
            int effectId = 0;
            for (int i = 0; i < se.data.Length; i++)
            {
                // Each value must be an integer string, or Convert.ToInt32 throws; ids of 0 or
                // below are skipped.
                effectId = Convert.ToInt32(se.data[i]);
                if (effectId > 0)
                {
                    EffectManager.Instance.PlayEffect(effectId, this.gameObject, null, null, null);
                }
            }
            
        }

        private void OnPlaySound(SuperEvent se)
        {
            int effectId = 0;
            for (int i = 0; i < se.data.Length; i++)
            {
                effectId = Convert.ToInt32(se.data[i]);
                if (effectId > 0)
                {
                    SoundPlay.Instance.PlayEffectByID(effectId);
                }
            }

        }

        public void Dispose()
        {
            // Listeners are removed while the GameObject still exists, since they are registered
            // on it.
            SuperFunction.Instance.RemoveEventListener(this.gameObject);
            GameObject.Destroy(this.gameObject);
        }
    }
}
