/*
 * Shows an activity info page with a live countdown. Open requests the activity info and, on a
 * zero ret_code, writes the time range and the description, with each literal "/n" turned into a
 * line break. It then stores the count_down seconds and restarts a repeating CD call that redraws
 * the countdown label. Close stops every pending invoke on this component.
 */
using game.common;
using game.common.manager;
using game.modules.operateActivity;
using MsgPb;
using System;
using UnityEngine.UI;
using game.common.ui;
using utils;
using game.common.ui.events;
using jalvonia.game.common.ui;
using Assets.Scripts.utils;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesView : OATabPageBase
    {
        [UIChild("Text_refresh_time")]
        public Text TextCD;

        [UIChild("Text_time")]
        public Text TimeInterval;

        [UIChild("Text_referral")]
        public Text Desc;

        public bool verticalTimeDisplay = false;

        private int cd = 0;

        private void Awake()
        {
            this.InitAllChildren();
        }


        #region override methods

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);
            OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, (msg =>
            {
                if (msg.ret_code == 0)
                {
                    // verticalTimeDisplay only chooses the separator: " | " when set and " -- "
                    // otherwise.
                    if (verticalTimeDisplay)
                    {
                        TimeInterval.text = string.Format("{0} | {1}", TimeUtils.GetTimeWithCommonUse_7(msg.time_beg), TimeUtils.GetTimeWithCommonUse_7(msg.time_end));
                    }
                    else
                    {
                        TimeInterval.text = string.Format("{0} -- {1}", TimeUtils.GetTimeWithCommonUse_7(msg.time_beg), TimeUtils.GetTimeWithCommonUse_7(msg.time_end));
                    }

                    Desc.text = msg.activity_desc.Replace("/n", "\n");
                    cd = msg.count_down;
                    // An earlier repeating call is cancelled first, and none starts once Close
                    // has hidden the page.
                    CancelInvoke("CD");
                    // InvokeRepeating with delay 0 and period 1 runs the first CD call at once,
                    // then once per second.
                    if (gameObject.activeSelf)
                        InvokeRepeating("CD", 0, 1);
                }
            }));
        }

        public override void Close()
        {
            base.Close();
            CancelInvoke();
        }

        #endregion


        /// <summary>
        /// The shown value is drawn before it is decremented, so the first tick shows count_down
        /// itself. The repeating call stops once the count reaches zero.
        /// </summary>
        private void CD()
        {
            TextCD.text = TimeUtils.SecondsToDHHMMSS(cd);
            if (cd <= 0)
            {
                CancelInvoke("CD");
                return;
            }
            // With count_down 2 the label reads 2, 1 and 0 on three ticks, and the third tick
            // cancels the repeat.
            cd--;
        }
    }
}
