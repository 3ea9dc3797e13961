/*
 * A popup view for the VIP time-limited gift activity. Open requests the activity info, and the
 * reply is stored in OAVipTimeLimitGiftManager. The reply fills the description, the menu list,
 * the detail panel and a countdown, and clears the activity red dot. m_IsBack is true at creation
 * and after Back. So the first reply after a fresh open resets the selection to the first unit,
 * and later replies keep the current selection. When the countdown ends, the activity is closed,
 * the end event is dispatched, and after a frame the main view is shown if this view is still
 * active.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.modules.Shop;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;
using utils;
using MsgPb;
 
namespace game.modules.operateactivity.oaviptimelimitgift
{
    public class OAVipTimeLimitGiftView : ViewBase
    {
        [UIChild("Button_Close")]
        private Button m_CloseBtn;

        [UIChild("Text_activity")]
        private Text m_ActivityDescText;

        [UIChild("Panel_detail_info")]
        private OAVipTimeLimitGiftDetailInfo m_DetailInfo;

        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer m_Timer;

        [UIChild("Panel_menu_list")]
        private SuperList m_MenuList;

        [UIChild("Menu_btn_cell")]
        private GameObject m_MenuCell;

        private int m_DefaultIndex;

        /// <summary>
        /// Selects between resetting the detail panel to the default unit and keeping the manager's
        /// current selection. It is cleared after the first reply that has units.
        /// </summary>
        private bool m_IsBack = true;

        private void Awake()
        {
            this.InitAllChildren();
            m_CloseBtn.onClick.AddListener(OnClose);
            // The update event carries the unit index to show in the detail panel.
            EventBus.Instance.Add(OAVipTimeLimitGiftManager.UpdateDetailInfo, OnUpdateDetailInfo);
        }

        private void Start()
        {
            m_MenuCell.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            // The request is sent before base.Open, and its reply fills the view asynchronously.
            OperateActivityManager.Instance.ReqOAInfo(OAVipTimeLimitGiftManager.Instance.OAId, ResponseOAInfo);
            base.Open(model);
        }

        public override void Back()
        {
            OperateActivityManager.Instance.SetOARedDotData(OAVipTimeLimitGiftManager.Instance.OAId , false);
            // Leaving the view resets the manager's selection to the first unit, and the flag
            // makes the next open start from it too.
            OAVipTimeLimitGiftManager.Instance.CurrentSelectIndex = m_DefaultIndex;
            m_IsBack = true;
            base.Back();
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
            OAVipTimeLimitGiftManager.Instance.OAVipTimeLimitedGiftInfoData = data;
            m_ActivityDescText.text = data.activity_desc;
            // With no units, the menu and detail panel are left unchanged and m_IsBack stays set
            // for the next reply.
            if (data.units.Count > 0)
            {
                m_DefaultIndex = data.units[0].index;
                if (m_IsBack)
                    OAVipTimeLimitGiftManager.Instance.CurrentSelectIndex = m_DefaultIndex;
                m_MenuList.SetData<AwardUnit>(data.units);
                
                if(m_IsBack)
                    m_DetailInfo.UpdateDetailInfo(m_DefaultIndex);
                else
                {
                    m_DetailInfo.UpdateDetailInfo();
                }
                m_IsBack = false;
            }
            m_Timer.InitTimer(data.count_down, CountDownCallBack, TimerShowFormot.DHHMMSS);

            OperateActivityManager.Instance.SetOARedDotData(OAVipTimeLimitGiftManager.Instance.OAId , false);
        }

        private void CountDownCallBack()
        {
            OperateActivityManager.Instance.CloseOperateActivity((DynamicActivityId)OAVipTimeLimitGiftManager.Instance.OAId);
            StartCoroutineManager.Start(EndFunc());

        }

        /// <summary>
        /// Dispatches the end event first and checks activeSelf only after the frame ends, then
        /// returns to the main view if the view is still showing.
        /// </summary>
        public IEnumerator EndFunc()
        {
            EventBus.Instance.Dispatch(OAVipTimeLimitGiftManager.VipTLGEnd);
            yield return Yielders.EndOfFrame;
            if (gameObject.activeSelf)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGameMain);
            }
        }

        private void OnUpdateDetailInfo(SimpleEvent se)
        {
            // The payload's first element must be an int unit index.
            m_DetailInfo.UpdateDetailInfo((int)se.data[0]);
        }

        private void OnClose()
        {
            Back();
        }
    }
}
