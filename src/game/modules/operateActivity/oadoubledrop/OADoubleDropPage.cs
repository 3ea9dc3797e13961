/*
 * Shows the double-drop tab: the activity's date range, its description and a countdown that ticks
 * once per second. Awake binds the children, clears the countdown text and sets the button to open
 * the normal main view. Open requests the activity info. The reply fills the texts and starts a
 * repeating CD invoke, and Close cancels every pending invoke.
 */
using jalvonia.game.common.network;
using game.common;
using game.common.manager;
using game.modules.operateActivity;
using MsgPb;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.operateactivity.oadoubledrop
{
    public class OADoubleDropPage : OATabPageBase
    {
        [UIChildAttribute("Button_qw")]
        public GameObject BtnGo;

        [UIChildAttribute("Text_time_num")]
        public Text Text_time_num;

        [UIChildAttribute("Text_introduction")]
        public Text Text_introduction;

        [UIChildAttribute("Text_refresh_time")]
        public Text Text_refresh_time;
        /// <summary>
        /// Seconds left, taken from count_down and lowered by one on each CD tick.
        /// </summary>
        long cd;
        void Awake()
        {
            this.InitAllChildren();
            Text_refresh_time.text = string.Empty;
            game.common.ui.events.UIEventListener.Get(BtnGo).onClick = OnButtonGoClicked;
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);

            // CancelInvoke runs before the restart so repeated opens don't stack tickers. Ticking
            // starts only if the object is still active when the reply arrives.
            OADoubleDropManager.ReqDoubldDrop(msg =>
            {
                DateTime begin = TimeUtils.GetTime(msg.time_beg);
                DateTime end = TimeUtils.GetTime(msg.time_end);
                // Fields are joined with dots and not zero-padded, so month 3 day 5 shows as
                // "3.5".
                Text_time_num.text = string.Format("{0}.{1}.{2} - {3}.{4}.{5}", 
                    begin.Year,begin.Month,begin.Day,
                    end.Year, end.Month, end.Day
                    );
                Text_introduction.text = msg.activity_desc;
                cd = msg.count_down;
                CancelInvoke("CD");
                if (gameObject.activeSelf)
                    InvokeRepeating("CD", 0, 1);
            });
        }

        /// <summary>
        /// Shows the value before checking it, so the last value shown is 0: cd 2 shows 2, 1 and 0,
        /// then the ticker is cancelled.
        /// </summary>
        void CD()
        {
            Text_refresh_time.text = TimeUtils.SecondsToDHHMMSS(cd);
            if (cd <= 0)
            {
                CancelInvoke("CD");
                return;
            }
            cd--;
        }

        public override void Close()
        {
            base.Close();
            CancelInvoke();
        }
        
        void OnButtonGoClicked(GameObject go)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JNormalCustomMain);
        }

        IEnumerator StartCountDown(int cd)
        {
            while (true)
            {
                Text_refresh_time.text = TimeUtils.SecondsToDHHMMSS(cd);
                yield return Yielders.WaitForSeconds(1);
                cd--;
            }
        }
    }
}
