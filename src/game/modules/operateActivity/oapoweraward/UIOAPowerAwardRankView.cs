/*
 * Shows the rank-award list in a SuperList whenever the component is enabled. InitInfo stores the
 * list. OnEnable starts a coroutine that waits for Awake's child binding and the end of the frame,
 * then fills the list and turns on the list animation object. OnDisable stops the coroutine and
 * clears both.
 */
using Assets.Scripts.lib.superList;
using game.common;
using Assets.Scripts.game.common.ui;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateactivity.oapoweraward
{
    /// <summary>
    /// 排名奖励界面视图
    /// </summary>
    public class UIOAPowerAwardRankView : MonoBehaviour
    {
        [UIChild("Panel_fanwei")]
        private SuperList m_ScrollView;

        [UIChild("Panel_list_anim")]
        private GameObject m_ListAnim;

        private List<MsgPb.AwardUnit> m_AwardList;

        /// <summary>
        /// Becomes true only after InitAllChildren, so the serialized child fields are not touched
        /// before binding.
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
            m_DisplayCoroutine = StartCoroutine(ShowAwardList());
        }

        private void OnDisable()
        {
            if (m_DisplayCoroutine != null)
            {
                StopCoroutine(m_DisplayCoroutine);
            }

            // The object can be disabled before Awake has run. The child fields are then unbound,
            // so clearing is skipped.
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

            // The data is read only after this wait, so InitInfo called earlier in the same frame
            // still takes effect.
            yield return utils.Yielders.EndOfFrame;

            m_ScrollView.SetData(m_AwardList);
            m_ListAnim.SetActive(true);

            yield break;
        }
    }

}
