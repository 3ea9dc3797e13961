/*
 * Shows the weekly discount tab: up to seven day tabs, an item list for the chosen day, a
 * countdown and a description. Open asks for the activity info. ResponseOAInfo stores the reply in
 * UIOADiscountWeekManager and starts the timer. It calls SetData at once only when no item has a
 * server-wide limit; otherwise the drawing waits for the NTF_SELLING_WEEK_TIMES notification,
 * whose handler fills svr_limit first. SetData picks the default day, and RefreshSelectData
 * switches the tab visuals and fills the list. Every time check reads ServerTime again, so tab
 * states follow the current server clock.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using System.Collections.Generic;
using game.modules.Shop;
using Assets.Scripts.lib.publicTools;
using game.common.timer;
using jalvonia.game.common.network;
using game.common;
using game.common.manager;
using game.modules.share;
using game.modules.operateActivity;
using utils;
using MsgPb;

namespace game.modules.operateactivity.oadiscount
{
    public class UIOADiscountWeekView : OATabPageBase
    {
        [UIChildAttribute("Panel_fanwei")]
        SuperList m_ScrollView;
        [UIChildAttribute("Text_introduction")]
        Text m_EventContentText;
        [UIChildAttribute("Text_refresh_time")]
        ShopRefreshTimer m_Timer;

        /// <summary>
        /// Holds one entry for each of Panel_btn1 to Panel_btn7, at indices 0 to 6, in the same
        /// order as the normal and select lists.
        /// </summary>
        List<GameObject> m_DayTabList;
        List<GameObject> m_DayNormalTabList;
        List<GameObject> m_DaySelectTabList;

        /// <summary>
        /// -1 means no day is shown. RefreshSelectData skips a day equal to this value, so Open
        /// resets it to force a full redraw.
        /// </summary>
        int m_CurrentSelectDay = -1;

        private void Awake()
        {
            this.InitAllChildren();
            m_DayTabList = new List<GameObject>();
            m_DayNormalTabList = new List<GameObject>();
            m_DaySelectTabList = new List<GameObject>();
            for (int i = 1; i <= 7;i++ )
            {
                // Each normal tab is renamed to "dayNormalTabBtn_" plus its zero-based index,
                // which onClickDayNormalTabBtn parses back; Panel_btn3 becomes dayNormalTabBtn_2.
                GameObject go = PublicTools.FindChild(gameObject, "Panel_btn" + i);
                m_DayTabList.Add(go);
                GameObject normalGo = PublicTools.FindChild(go, "Panel_normal");
                PointerClickComponent.Get(normalGo).OnClick = onClickDayNormalTabBtn;
                normalGo.name = ("dayNormalTabBtn_" + (i-1));
                UiUtils.SetGaryMaskMaterial(normalGo, false);
                m_DayNormalTabList.Add(normalGo);

                GameObject selectGo = PublicTools.FindChild(go, "Panel_select");
                m_DaySelectTabList.Add(selectGo);
            }
            // The handler returns early until ResponseOAInfo has stored data, so a notification
            // that comes before the first reply is ignored.
            NetService.Instance().RegisterFeedback(Command.NTF_SELLING_WEEK_TIMES, NtfSellingProInfo);
        }

        public override void Open(DynamicActivityId oAId)
        {
            // The oAId argument is ignored; the page always opens with the manager's activity id.
            base.Open(UIOADiscountWeekManager.Instance.OAId);
            m_CurrentSelectDay = -1;
            OperateActivityManager.Instance.ReqOAInfo(UIOADiscountWeekManager.Instance.OAId, ResponseOAInfo);
        }

        public override void Close()
        {
            base.Close();
            m_Timer.Dispose();
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
            UIOADiscountWeekManager.Instance.OADiscountWeekInfoData = data;
            // A count_down of zero or less means the activity is over, so it is closed before
            // anything is drawn.
            if (data.count_down <= 0)
            {
                OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId);
                return;
            }
            m_Timer.InitTimer(data.count_down,
                delegate()
                {
                    OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId);
                }, TimerShowFormot.DHHMMSS);
            m_EventContentText.text = data.activity_desc;
            // The scan stops at the first item whose svr_limit is not -1. In that case SetData
            // runs later from NtfSellingProInfo, once the remaining counts are known.
            for (int i = 0,count =data.selling_week_extra_param.infos.Count; i < count; ++i)
            {
                for (int j = 0, jcount = data.selling_week_extra_param.infos[i].items.Count; j < jcount; ++j)
                {
                    if (data.selling_week_extra_param.infos[i].items[j].svr_limit != -1)
                    {
                        //需要延迟获取剩余次数 然后更新数据
                        return;
                    }
                }
            }
            SetData(data);
        }

        private void onClickDayNormalTabBtn(GameObject dayNormalTabBtn)
        {
            // The text after '_' is the day index, so "dayNormalTabBtn_4" gives 4.
            int dayIndex = int.Parse(dayNormalTabBtn.name.Split('_')[1]);
            RefreshSelectData(dayIndex);
        }

        /// <summary>
        /// Only the first seven days are used; tabs past infos.Count are hidden. The default day is
        /// the one whose window holds the current time, or else the last day that has begun. For
        /// example, if day 0 runs from 9:00 to 10:00, day 1 starts at 12:00 and it is now 11:00, no
        /// window matches and day 0 is chosen.
        /// </summary>
        private void SetData(RetDynamicActivity data)
        {
            int nowTime = ServerTime.Instance.GetTime();
            int isInSellDayIndex = -1;
            int nowSellingDayIndex = -1;
            for (int i = 0; i < 7; i++)
            {
                if (i < data.selling_week_extra_param.infos.Count)
                {
                    for (int j = 0; j < data.selling_week_extra_param.infos[i].items.Count; j++)
                    {
                        SellingItem item = data.selling_week_extra_param.infos[i].items[j];
                        // Sets each item's id to its day index, so an item records which day it
                        // belongs to.
                        item.id = i;
                    }
                    m_DayTabList[i].SetActive(true);
                    if (data.selling_week_extra_param.infos[i].time_beg <= nowTime && nowTime <= data.selling_week_extra_param.infos[i].time_end)
                    {
                        isInSellDayIndex = i;
                    }
                    if (data.selling_week_extra_param.infos[i].time_beg <= nowTime)
                    {
                        nowSellingDayIndex = i;
                    }
                }
                else
                {
                    m_DayTabList[i].SetActive(false);
                }
            }
            if (isInSellDayIndex == -1)
            {
                isInSellDayIndex = nowSellingDayIndex;
            }
            RefreshSelectData(isInSellDayIndex);
        }

        /// <summary>
        /// A day that has not begun cannot be selected. The chosen day shows its select panel and
        /// fills the list. Each other existing day shows its normal panel, with gray-mask value 0
        /// while it is on sale and 1 otherwise. Tabs at or past infos.Count are left as they are.
        /// </summary>
        public void RefreshSelectData(int clickTabIndex)
        {
            if (m_CurrentSelectDay == clickTabIndex || hasNotOpen(clickTabIndex))
            {
                return;
            }
            m_CurrentSelectDay = clickTabIndex;
            RetDynamicActivity data = UIOADiscountWeekManager.Instance.OADiscountWeekInfoData;
            for (int i = 0; i < data.selling_week_extra_param.infos.Count; i++)
            {
                if (i == m_CurrentSelectDay)
                {
                    m_DaySelectTabList[i].SetActive(true);
                    m_DayNormalTabList[i].SetActive(false);
                    m_ScrollView.SetData<SellingItem>(data.selling_week_extra_param.infos[i].items);
                }
                else
                {
                    m_DaySelectTabList[i].SetActive(false);
                    m_DayNormalTabList[i].SetActive(true);
                    if (isSelling(i))
                    {
                        UiUtils.SetGaryMask(m_DayNormalTabList[i], 0);
                    }
                    else
                    {
                        UiUtils.SetGaryMask(m_DayNormalTabList[i], 1);
                    }
                }
            }
        }


        /// <summary>
        /// Both ends of the window count as on sale: nowTime equal to time_beg or time_end returns
        /// true.
        /// </summary>
        bool isSelling(int dayIndex)
        {
            RetDynamicActivity data = UIOADiscountWeekManager.Instance.OADiscountWeekInfoData;
            int nowTime = ServerTime.Instance.GetTime();
            if (data.selling_week_extra_param.infos[dayIndex].time_beg <= nowTime && nowTime <= data.selling_week_extra_param.infos[dayIndex].time_end)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        bool hasCloseSell(int dayIndex)
        {
            RetDynamicActivity data = UIOADiscountWeekManager.Instance.OADiscountWeekInfoData;
            int nowTime = ServerTime.Instance.GetTime();
            if (nowTime > data.selling_week_extra_param.infos[dayIndex].time_end)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True only strictly before time_beg, so a day becomes selectable at the exact moment it
        /// begins.
        /// </summary>
        bool hasNotOpen(int dayIndex)
        {
            RetDynamicActivity data = UIOADiscountWeekManager.Instance.OADiscountWeekInfoData;
            int nowTime = ServerTime.Instance.GetTime();
            if (nowTime < data.selling_week_extra_param.infos[dayIndex].time_beg)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each TimesInfo uses id as the day index and index as the item index, and times replaces
        /// that item's svr_limit.
        /// </summary>
        void NtfSellingProInfo(byte[] bytes)
        {
            RetDynamicActivity data = UIOADiscountWeekManager.Instance.OADiscountWeekInfoData;
            if (data == null)
            {
                return;
            }
            NtfSellingWeekTimes getAwardData = ProtobufHelper.DeSerialize<NtfSellingWeekTimes>(bytes);
            for (int index = 0; index < getAwardData.times_info.Count; index++)
            {
                TimesInfo timesInfo = getAwardData.times_info[index];
                data.selling_week_extra_param.infos[timesInfo.id].items[timesInfo.index].svr_limit = timesInfo.times;
            }
            // Rebuilds all tabs. m_CurrentSelectDay is kept, and the item list of the chosen day is
            // redrawn so the remaining counts are current.
            SetData(data);
            // RefreshSelectData returns early when the day has not changed, so this call is what
            // refreshes the shown counts, and it keeps the scroll position.
            if (m_CurrentSelectDay >= 0)
            {
                m_ScrollView.SetDataAndKeepLocation(data.selling_week_extra_param.infos[m_CurrentSelectDay].items);
            }
        }
    }
}
