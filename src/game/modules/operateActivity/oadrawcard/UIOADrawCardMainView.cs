/*
 * Shows the draw-card activity tab with its description, date range and a countdown. Open records
 * server time and requests the activity info. ResponseOAInfo fills the page, starts a
 * once-a-second tick and sends the red-dot state. The tick subtracts the server-time elapsed since
 * the last tick from realCoolDown and closes the activity once it reaches zero. Close stops the
 * tick.
 */
using game.common.manager;
using game.common.ui.events;
using game.modules.operateActivity;
using game.modules.Shop;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using utils;
using DEF_ACTIVITY = game.common.manager.OperateActivityManager;
using Assets.Scripts.lib.eventBus;
using game.modules.gamemain;

namespace game.modules.operateactivity.oadrawcard
{
    /// <summary>
    ///  限时积分主页
    /// </summary>
    public class UIOADrawCardMainView : OATabPageBase
    {
        #region text
        [UIChild("Text_refresh_time")]
        ShopRefreshTimer m_Timer;

        [UIChild("Text_date")]
        private Text _dayRangeText;

        [UIChild("Text_instruction")]
        private Text _desc;

        [UIChild("Button_qw")]
        private GameObject _enterBtn;
        #endregion

        /// <summary>
        /// Time left until time_end, in ServerTime.GetTime units. It drives the activity closing,
        /// not the displayed timer.
        /// </summary>
        private int realCoolDown;
        private int _preServerTime;
        private int _nowServerTime;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this._enterBtn).onClick = this.OnEnterClick;
        }

        void Start()
        {

        }

        void Update()
        {

        }

        public override void Open(DynamicActivityId oAId)
        {
            // The base point for the first tick's elapsed time, which therefore counts from this
            // call rather than from the response.
            _preServerTime = game.common.timer.ServerTime.Instance.GetTime();
            OperateActivityManager.Instance.ReqOAInfo(oAId, ResponseOAInfo);
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
            // The base page is always opened with the kp id, whatever oAId was requested.
            base.Open(DynamicActivityId.DynamicActivity_kp);
            _desc.text = data.activity_desc;
            _dayRangeText.text = string.Format("{0}-{1}", TimeUtils.GetTimeWithCommonUse_6(data.time_beg), TimeUtils.GetTimeWithCommonUse_6(data.time_end));
            m_Timer.InitTimer(data.count_down, null, TimerShowFormot.DHHMMSS);
            // For example, time_end 1000 and server time 940 give 60.
            realCoolDown = data.time_end - game.common.timer.ServerTime.Instance.GetTime();
            StartTime();
            // The red dot is on only when extra_param exists, is not empty and its first value is
            // 1.
            bool isNeedOpenRedPoint = data.extra_param != null && data.extra_param.Count > 0 && data.extra_param[0] == 1;//红点
            if (isNeedOpenRedPoint)
            {
                OAViewManager.Instance.SetTabBtnRedDotData(DynamicActivityId.DynamicActivity_kp, true);
            }
            // Sent for both true and false, so the main view can clear the dot as well as set it.
            SimpleEvent mainRedDotEvt = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            mainRedDotEvt.data = new object[] { MainViewRedDotType.LimitTimeScoreRedDot, isNeedOpenRedPoint };
            EventBus.Instance.Dispatch(mainRedDotEvt);
        }

        public override void Close()
        {
            this.CancelInvoke("SetActivityTime");
            base.Close();
        }

        private void SetActivityTime()
        {
            if (realCoolDown > 0)
            {
                _nowServerTime = game.common.timer.ServerTime.Instance.GetTime();
                // For example, if the previous time was 100 and now is 101, realCoolDown drops by
                // 1. Larger gaps between ticks are subtracted in one step.
                realCoolDown -= _nowServerTime - _preServerTime;
                _preServerTime = _nowServerTime;
            }
            else
            {
                // Reached on the first tick after realCoolDown is zero or below. With 1 left, one
                // tick brings it to 0 and the next tick closes the activity.
                DEF_ACTIVITY.Instance.CloseOperateActivity(m_selfOAId);
                this.CancelInvoke("SetActivityTime");
            }
        }

        private void StartTime()
        {
            // Prevents a second repeating tick when another response arrives. The first tick runs
            // one second after the call.
            if (!this.IsInvoking("SetActivityTime"))
            {
                this.InvokeRepeating("SetActivityTime", 1, 1);
            }
        }

        private void OnEnterClick( GameObject go )
        {
            OADrawCardManager.Instance.OpenOADrawCardView(true);
        }
    }
}
