/*
 * Plays a QTE birth effect: ShowBorn activates the object, fires one of three animator triggers at
 * random and calls the callback after a delay of 1. The object stays visible until NeedReset hides
 * it and raises ResetEvent for DailyDriftQTEPool.
 */
using System;
using UnityEngine;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using game.common.ui.events;
using jalvonia.game.common;

namespace game.modules.DailyActivity
{
    public class DailyDriftQTEAnim : QTEBase
    {
        [UIChildAttribute("eff_qte_born_anim")]
        Animator m_animator;

        public event Action<DailyDriftQTEAnim> ResetEvent = null;

        public void ShowBorn(Action callback)
        {
            gameObject.SetActive(true);

            // Integer Random.Range excludes the upper bound, so index is 1, 2 or 3, mapped to
            // triggers qte_1 to qte_3.
            int index = UnityEngine.Random.Range(1,4);
            string name = "qte_1";
            switch (index)
            {
                case 1:name = "qte_1"; break;
                case 2: name = "qte_2"; break;
                case 3: name = "qte_3"; break;
            }

            m_animator.SetTrigger(name);

            SuperTween.Instance.DelayCall(1, callback);
        }

        public void NeedReset()
        {
            gameObject.SetActive(false);
            if (ResetEvent != null)
            {
                ResetEvent(this);
            }
        }

        void Awake()
        {
            this.InitAllChildren();
            gameObject.SetActive(false);
        }
    }
}
