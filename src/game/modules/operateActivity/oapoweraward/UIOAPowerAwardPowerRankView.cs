/*
 * Shows the total-power ranking as a list of at least ten rows. InitInfo stores the ranking. Each
 * enable starts a coroutine that waits for Awake's child binding and then for the end of the
 * frame. It pads the list with placeholder rows up to ten, hands it to the SuperList and activates
 * the list animation object. Disabling stops that coroutine, clears the list and hides the
 * animation object.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.superList;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using utils;

namespace game.modules.operateactivity.oapoweraward
{
    public class UIOAPowerAwardPowerRankView : MonoBehaviour
    {
        private const int c_ListMaxNum = 10;

        [UIChild("Panel_fanwei")]
        private SuperList m_ScrollView = null;

        [UIChild("Panel_list_anim")]
        private GameObject m_ListAnim = null;

        private bool m_IsInitialized = false;

        private Coroutine m_DisplayCoroutine = null;

        private List<MsgPb.RankTotalPowerUnit> m_RankList = new List<MsgPb.RankTotalPowerUnit>();

        private void Awake()
        {
            this.InitAllChildren();

            // The coroutine waits on this flag before touching the bound children.
            this.m_IsInitialized = true;
        }

        private void OnEnable()
        {
            this.m_DisplayCoroutine = this.StartCoroutine(this.ShowRankList());
        }

        private void OnDisable()
        {
            if (this.m_DisplayCoroutine != null)
            {
                // Stops the coroutine that was started through this component.
                this.StopCoroutine(this.m_DisplayCoroutine);
                this.m_DisplayCoroutine = null;
            }

            // The list is cleared only after Awake has bound the children.
            if (!m_IsInitialized)
            {
                return;
            }

            this.m_ScrollView.Clear();
            this.m_ListAnim.SetActive(false);
        }

        public void InitInfo(List<MsgPb.RankTotalPowerUnit> rankList)
        {
            if (rankList == null)
            {
                return;
            }

            // Keeps the caller's list object itself, so the padding below appends to that list.
            this.m_RankList = rankList;
        }

        private IEnumerator ShowRankList()
        {
            while (!this.m_IsInitialized)
            {
                yield return null;
            }

            yield return Yielders.EndOfFrame;

            int listNum = this.m_RankList.Count;

            // Example: 7 entries get placeholders with ranks 8, 9 and 10 and empty names, while 10
            // or more get none. The stored list keeps these rows, so a later enable without a new
            // InitInfo finds 10 rows and adds nothing.
            for (int i = listNum; i < c_ListMaxNum; i++)
            {
                MsgPb.RankTotalPowerUnit rankData = new MsgPb.RankTotalPowerUnit();
                rankData.user_name = string.Empty;
                rankData.rank = i + 1;
                this.m_RankList.Add(rankData);
            }

            this.m_ScrollView.SetData<MsgPb.RankTotalPowerUnit>(this.m_RankList);
            this.m_ListAnim.SetActive(true);
        }
    }
}
