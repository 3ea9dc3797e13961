/*
 * Runs a tab page that fetches activity info when opened, shows the description and the
 * begin-to-end time, and counts the remaining seconds down once a second through Unity's
 * InvokeRepeating on CD. Open sets _isOpen and Close clears it and cancels every pending invoke,
 * so a reply that arrives after Close starts no countdown. The info request always uses the
 * BeachLife activity id, whatever id Open receives. The button hands off to the festival manager's
 * beach view.
 */
using game.common.ui.events;
using game.modules.operateactivity.oabeachestival;
using game.modules.operateActivity;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using game.common.manager;

namespace game.modules.operateactivity.oabeachfestival
{
    public class OABeachFestivalPage: OATabPageBase
    {
        [UIChild("Text_wfjs_nr")]
        Text _descText;
        [UIChild("Text_kqsj_sj")]
        Text _openTimeText;
        [UIChild("Text_djs")]
        Text _countDownText;
        [UIChild("Button_get")]
        GameObject _gotoBtn;

        /// <summary>
        /// Remaining seconds, set from the reply's count_down and lowered by one on each CD tick.
        /// </summary>
        int cd = 0;

        /// <summary>
        /// True between Open and Close; the asynchronous reply checks it before starting the
        /// countdown.
        /// </summary>
        bool _isOpen = false;

        void Awake()
        {
            // Runs first so the UIChild fields, _gotoBtn among them, are set before the listener
            // is attached.
            this.InitAllChildren();
            UIEventListener.Get(_gotoBtn).onClick = onGotoClick;
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);
            _isOpen = true;

            OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_BeachLife, (data) =>
            {
                // Only ret_code 0 updates the page; 1 and every other value just log a warning and
                // leave the texts unchanged.
                if(data.ret_code==0)
                {
                    _descText.text = data.activity_desc;
                    cd = data.count_down;
                    // The countdown ticks at once and then every second until Close cancels it or it reaches zero.
                    CancelInvoke("CD");
                    // The reply may come back after Close, so the countdown is restarted only
                    // while the page is still open.
                    if (_isOpen)
                        InvokeRepeating("CD", 0, 1);
                    _openTimeText.text = string.Format("{0}至{1}", TimeUtils.GetTimeWithCommonUse_1(data.time_beg), TimeUtils.GetTimeWithCommonUse_1(data.time_end));
                }
                else if(data.ret_code==1)
                {
                    SuperDebug.LogWarning("活动不存在");
                }
                else
                {
                    SuperDebug.LogWarning("配置错误");
                }
            });
        }

        override public void Close()
        {
            base.Close();
            _isOpen = false;
            CancelInvoke();
        }

        void onGotoClick(GameObject go)
        {
            BeachFestivalManager.Instance.OpenBeachView(true);
        }

        /// <summary>
        /// Shows cd before lowering it, so a value of 3 displays 3, 2, 1, 0 and cancels itself on
        /// the tick that shows 0.
        /// </summary>
        void CD()
        {
            _countDownText.text = TimeUtils.SecondsToDHHMMSS(cd);
            if (cd <= 0)
            {
                CancelInvoke("CD");
                return;
            }
            cd--;
        }
    }
}
