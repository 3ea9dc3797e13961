/*
 * Shows the stamina-buying resource activity as a tab page. OAVitalityCell reuses the diamond
 * cell, taking its text from the unit's award_desc and its activity id from BuyResource. Its got
 * button opens the add-stamina view. On Open and ReTop the view requests the activity info, sorts
 * the units, restarts a one-second countdown, fills the list and sets the tab red dot.
 */
using jalvonia.game.common.ui.model;
using game.common.manager;
using game.modules.operateactivity.oadiamondview;
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;
using System;
using System.Collections;
using game.common;

namespace game.modules.operateactivity.oavitalityview
{
    public class OAVitalityCell : OADiamondCell
    {
        void Start()
        {
            // The listener is added only when the got button is bound on this cell.
            if(btnHasGot!=null)
            btnHasGot.GetComponent<Button>()
                .onClick.AddListener(() => WrapViewManager.Instance.WrapView(EFuncUnlockType.JAddPhy));
        }

        protected override string getAwardDesc()
        {
            return unit.award_desc;
        }

        protected override DynamicActivityId GetActivityID()
        {
            return DynamicActivityId.DynamicActivity_BuyResource;
        }
    }

    public class OAVitalityView : game.modules.operateActivity.OATabPageBase
    {
        [UIChild("Text_refresh_time")]
        public Text txtCD;

        [UIChild("Text_time_num")]
        public Text txtTime;

        [UIChild("Text_introduction")]
        public Text txtDesc;

        [UIChild("Image_list_fanwei")]
        public SuperList sList;

        long cd;

        void Awake()
        {
            this.InitAllChildren();
        }

        void Start()
        {
            sList.Init<OAVitalityCell>();
        }
        public override void Open(DynamicActivityId oAId)
        {

            base.Open(oAId);
            Refresh();
        }
        public override void ReTop()
        {
            
            Refresh();
        }
        void Refresh()
        {
            OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, delegate (RetDynamicActivity msg)
            {
                txtTime.text = msg.time_desc;
                txtDesc.text = msg.activity_desc;
                // XOR with 1 flips the lowest bit, so state 1 maps to 0 and sorts first, e.g. u1
                // state 1 and u2 state 0 give 0 - 1, and u1 goes first. Ties go by right, in
                // ascending order.
                msg.units.Sort(delegate (AwardUnit u1,AwardUnit u2) {
                    int a = u1.award_state ^ 1;
                    int b = u2.award_state ^ 1;
                    if (a != b) return a - b;
                    return u1.right - u2.right;
                });
                cd = msg.count_down;
                // Cancelling first stops each refresh from adding another repeating CD call on top
                // of the running one.
                CancelInvoke("CD");
                InvokeRepeating("CD", 0f, 1f);
                sList.SetData<AwardUnit>(msg.units);
                CheckRedPoint(msg);
            });
            
        }
        /// <summary>
        /// All invokes stop while the page is disabled; the countdown restarts only on the next
        /// Refresh.
        /// </summary>
        void OnDisable()
        {
            CancelInvoke();
        }
        /// <summary>
        /// Shows the value and then decrements it, so cd 2 shows 2, 1 and 0, then stops at zero.
        /// </summary>
        void CD()
        {
            txtCD.text = TimeUtils.SecondsToDHHMMSS(cd);
            if (cd <= 0)
            {
                CancelInvoke("CD");
                return;
            }
            cd--;
        }
        IEnumerator CDRoutine(long cd)
        {            
            while (true)
            {
                yield return Yielders.WaitForSeconds(1f);
                cd--;
            }            
        }
        /// <summary>
        /// The tab red dot is on if any unit has award_state 1, and off otherwise.
        /// </summary>
        void CheckRedPoint(RetDynamicActivity msg)
        {
            for(int i = 0;i<msg.units.Count;i++)
            {
                AwardUnit u = msg.units[i];
                if( u.award_state == 1)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId , true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId , false);
        }
    }

}
