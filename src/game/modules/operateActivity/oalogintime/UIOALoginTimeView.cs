/*
 * Panel listing the online-time reward tiers. Open asks the manager for fresh data and subscribes
 * to its two events. The response event fills the countdown, the description and the list. The
 * refresh event, raised after a claim, rebuilds the list and keeps the scroll position. Close and
 * Back both unsubscribe; Close also disposes the timer, while Back hides the list animation and
 * clears the list.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.modules.Shop;
using MsgPb;
using jalvonia.game.common.ui;
using System.Collections.Generic;
using game.common.timer;
using UnityEngine;
using UnityEngine.UI;


namespace game.modules.operateactivity.oalogintime
{
    public class UIOALoginTimeView : ViewBase
    {
        [UIChild("Image_list_fanwei")]
        private SuperList m_ScrollView = null;
        [UIChild("Text_introduction")]
        private Text m_EventContentText = null;

        [UIChild("Panel_list_anim")]
        private GameObject m_ListAnim = null;

        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer m_Timer = null;

        [UIChild("Btn_close")]
        private Button m_CloseBtn = null;

        public UIOALoginTimeView() { }

        protected void Awake()
        {
            this.InitAllChildren();

            m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);
        }

        public override void Open(PanelModelBase model)
        {
            // The response handler is added just after the request is sent, and the event is
            // handled only once that subscription exists.
            UIOALoginTimeManager.Instance.RequestOALoginTimeData();
            base.Open(model);

            EventBus.Instance.Add(UIOALoginTimeManager.EventOALoginTimeRefreshUI, RefreshUI);
            EventBus.Instance.Add(UIOALoginTimeManager.EventOALoginTimeResponseData, ResponseOAInfo);
        }

        public override void Close()
        {
            EventBus.Instance.Remove(UIOALoginTimeManager.EventOALoginTimeRefreshUI, RefreshUI);
            EventBus.Instance.Remove(UIOALoginTimeManager.EventOALoginTimeResponseData, ResponseOAInfo);

            m_Timer.Dispose();

            base.Close();
        }

        public override void Back()
        {
            EventBus.Instance.Remove(UIOALoginTimeManager.EventOALoginTimeRefreshUI, RefreshUI);
            EventBus.Instance.Remove(UIOALoginTimeManager.EventOALoginTimeResponseData, ResponseOAInfo);

            m_ListAnim.SetActive(false);
            m_ScrollView.Clear();
            base.Back();
        }


        void OnCloseBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // The close button goes through Back, so listeners are removed and the list is
            // cleared.
            Back();
        }

        // 更新条目信息
        private void UpdateInfoList(bool needKeepListPos = false)
        {
            // Only the first unit with state below 2 is active. For states [2,2,1,0,0], index 2 is
            // active and indexes 3 and 4 have left reset.
            bool isCurrentActivity = false;
            List<OALoginTimeData> cellDataList = new List<OALoginTimeData>();
            List<AwardUnit> oaData = UIOALoginTimeManager.Instance.OALoginTimeInfoData.units;

            for (int i = 0; i < oaData.Count; i++)
            {
                OALoginTimeData cellData = new OALoginTimeData();
                cellData.AwardData = oaData[i];

                // 第一个未领取的条目为进行中的条目
                if (!isCurrentActivity)
                {
                    if (cellData.AwardData.award_state < 2)
                    {
                        isCurrentActivity = true;
                        cellData.IsActivity = true;
                    }
                }
                // 非进行中的条目，已累计时间清零
                if (!cellData.IsActivity)
                {
                    // This writes to the manager's shared units. When a later tier becomes active
                    // after a claim, it therefore starts from 0 at the time it is rebound.
                    cellData.AwardData.left = 0;
                }

                cellDataList.Add(cellData);
            }

            // After a claim the list keeps its scroll position; on a fresh response it resets.
            if (needKeepListPos)
                m_ScrollView.SetDataAndKeepLocation(cellDataList);
            else
                m_ScrollView.SetData(cellDataList);

            m_ListAnim.SetActive(true);
        }

        private void ResponseOAInfo(SimpleEvent se)
        {
            RetDynamicActivity newData = UIOALoginTimeManager.Instance.OALoginTimeInfoData;

            // 倒计时
            m_Timer.InitTimer(newData.count_down, null, TimerShowFormot.DHHMMSS);
            // 活动信息
            m_EventContentText.text = newData.activity_desc;

            // 更新条目信息
            UpdateInfoList();
        }

        private void RefreshUI(SimpleEvent se)
        {
            // Hidden here and shown again at the end of UpdateInfoList.
            m_ListAnim.SetActive(false);

            UpdateInfoList(true);
        }
    }
}
