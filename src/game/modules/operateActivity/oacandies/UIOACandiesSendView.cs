/*
 * Shows a condition-reward activity page built from UIOACandiesSendCell rows. Open sets the title
 * from specialUnit and refreshes, and ReTop refreshes while keeping the list location. Each
 * refresh requests the activity info and, on a zero ret_code, fills the description and time range
 * and sorts the units by claim state, then progress, then index. It then sets the tab red dot from
 * whether any unit is claimable (award_state 1).
 */
using System;
using game.common.manager;
using game.modules.operateActivity;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesSendView : OATabPageBase
    {
        [UIChild("Text_time_num")]
        public Text TimeInterval;

        [UIChild("Text_introduction")]
        public Text ActIntro;

        [UIChild("Image_list_fanwei")]
        public SuperList ItemsList;

        [UIChild("Text_title")]
        public Text txtTitle;

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void Start()
        {
            ItemsList.Init<UIOACandiesSendCell>();
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);

            // 设置标题
            OAData data = OperateActivityManager.Instance.GetOAData(m_selfOAId);
            if (data != null && data.specialUnit != null)
            {
                txtTitle.text = data.specialUnit.title ?? string.Empty;
            }

            Refresh(true);
        }

        private void Refresh(bool firstOpen)
        {
            OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, (msg =>
            {
                if (msg.ret_code == 0)
                {
                    ActIntro.text = msg.activity_desc;
                    TimeInterval.text = string.Format("{0} -- {1}", TimeUtils.GetTimeWithCommonUse_6(msg.time_beg), TimeUtils.GetTimeWithCommonUse_6(msg.time_end));

                    // 横幅排序
                    msg.units.Sort((u1, u2) =>
                    {
                        // XOR with 1 swaps 0 with 1 and 2 with 3. Ascending order therefore puts
                        // claimable units (1 → 0) first, then unfinished ones (0 → 1), then state
                        // 3 (→ 2), then claimed ones (2 → 3).
                        int u1StateSortVal = u1.award_state ^ 1;
                        int u2StateSortVal = u2.award_state ^ 1;

                        if (u1StateSortVal != u2StateSortVal)
                        {
                            return u1StateSortVal - u2StateSortVal;
                        }
                        else
                        {
                            // Within one state the higher left/right ratio comes first, so 4/5
                            // (0.8) sorts before 1/2 (0.5); equal ratios fall back to ascending
                            // index.
                            float u1Progress = (float)(u1.left) / (float)(u1.right);
                            float u2Progress = (float)(u2.left) / (float)(u2.right);
                            if (u1Progress > u2Progress)
                            {
                                return -1;
                            }
                            else if (u1Progress < u2Progress)
                            {
                                return 1;
                            }

                            return u1.index - u2.index;
                        }
                    });

                    // Only Open passes true; ReTop's refresh keeps the list location.
                    if (firstOpen)
                    {
                        ItemsList.SetData(msg.units);
                    }
                    else
                    {
                        ItemsList.SetDataAndKeepLocation(msg.units);
                    }

                    CheckRedPoint(msg);
                }
            }));
        }

        public override void ReTop()
        {
            Refresh(false);
        }

        private void CheckRedPoint(RetDynamicActivity msg)
        {
            for (int i = 0; i < msg.units.Count; i++)
            {
                AwardUnit unit = msg.units[i];
                // The first unit in award_state 1 switches the tab dot on and ends the scan;
                // otherwise the dot is switched off.
                if (unit.award_state == 1)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, false);
        }
    }
}
