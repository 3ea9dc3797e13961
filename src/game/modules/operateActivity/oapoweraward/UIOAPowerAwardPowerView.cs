/*
 * Shows a list of award units in a SuperList once the component is enabled. InitInfo only stores
 * the list. OnEnable starts a coroutine that waits for Awake to bind the child fields and for the
 * end of the frame, then fills the list and turns on the list animation object. OnDisable stops
 * that coroutine and clears both again.
 */
using Assets.Scripts.lib.superList;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.game.common.ui;

namespace game.modules.operateactivity.oapoweraward
{
    /// <summary>
    /// 战力奖励界面视图
    /// </summary>
    public class UIOAPowerAwardPowerView : MonoBehaviour
    {
        [UIChild("Panel_fanwei")]
        private SuperList m_ScrollView;

        [UIChild("Panel_list_anim")]
        private GameObject m_ListAnim;

        private List<MsgPb.AwardUnit> m_AwardList;
        /// <summary>
        /// Set only at the end of Awake, so the coroutine and OnDisable can tell whether the
        /// UIChild fields are bound yet.
        /// </summary>
        private bool m_IsInitialized = false;
        private Coroutine m_DisplayCoroutine;

        private void Awake()
        {
            this.InitAllChildren();
            m_IsInitialized = true;
        }

        private void OnEnable()
        {
            m_DisplayCoroutine = StartCoroutineManager.Start(ShowAwardList());
        }

        private void OnDisable()
        {
            if (m_DisplayCoroutine != null)
            {
                StopCoroutine(m_DisplayCoroutine);
            }

            // If the object is disabled before Awake has run, the child fields are unbound and
            // there is nothing to clear.
            if (!m_IsInitialized)
            {
                return;
            }

            m_ScrollView.Clear();
            m_ListAnim.SetActive(false);
        }

        public void InitInfo(List<MsgPb.AwardUnit> awardList)
        {
            m_AwardList = awardList;
        }

        private IEnumerator ShowAwardList()
        {
            while (!m_IsInitialized)
            {
                yield return null;
            }

            yield return utils.Yielders.EndOfFrame;

            // The object may have been disabled while waiting, in which case nothing is shown.
            if (!isActiveAndEnabled)
            {
                yield break;
            }

            m_ScrollView.SetData(m_AwardList);
            m_ListAnim.SetActive(true);
            yield break;
        }
    }
}
