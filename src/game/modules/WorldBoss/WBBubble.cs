/*
 * Shows a speech bubble for a world boss monster on a repeating cycle: each pass picks a random
 * text and sound for the monster and the current boss state, shows them for three seconds, then
 * hides the bubble for fifteen. StartShowBubble must set the monster before the loop runs, and
 * Hide ends it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common;
using utils;

namespace game.modules.WorldBoss
{

    public class WBBubble : MonoBehaviour
    {
        WorldbossMonsterObj m_obj;

        [UIChild("Text_BubbleTips")]
        UnityEngine.UI.Text m_textTips;

        [UIChild("Image_BubbleTips1")]
        Animator m_animator;

        private void Awake()
        {
            this.InitAllChildren();
            this.gameObject.SetActive(false);
        }

        IEnumerator Progress()
        {
            while (true)
            {
                this.m_animator.gameObject.SetActive(true);
                // The bubble is picked again on every pass from the boss state read at that
                // moment, so a state change takes effect at the next bubble.
                WorldbossMonsterObj.BubbleTextSound bubble = WorldBossTools.RandomBubbleTextSound(this.m_obj, WorldBossManager.Instance.State);
                this.m_textTips.text = TextCsv.Load(bubble.textId);
                SoundPlay.Instance.PlayEffectByID(bubble.soundId);
                yield return Yielders.WaitForSeconds(3.0f);
                this.m_animator.gameObject.SetActive(false);
                yield return Yielders.WaitForSeconds(15.0f);
            }
        }

        public void StartShowBubble(WorldbossMonsterObj _obj)
        {
            // m_obj is set before the coroutine starts because every pass of Progress reads it.
            this.m_obj = _obj;
            this.gameObject.SetActive(true);
            StartCoroutine("Progress");
        }

        public void Hide()
        {
            // Stopping by name matches the name-based StartCoroutine call, so the loop ends during
            // either wait.
            StopCoroutine("Progress");
            this.gameObject.SetActive(false);
        }
    }
}
