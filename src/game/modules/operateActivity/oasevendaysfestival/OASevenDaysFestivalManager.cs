/*
 * Holds the seven-day festival's state: the per-day task lists, the final reward tiers, the
 * remaining time and the menu red-dot flag. StoreDayInfos fills it from the server: the last entry
 * becomes the final-reward tiers and the earlier entries are stored by day. Progress counts the
 * tasks in state 2. GetCurrentFinalAward and GetNextFinalAward compare that count against each
 * tier's right value. Time left is taken from EventRemainTime and the server clock at the moment
 * the data was stored.
 */
using game.common.info.data;
using MsgPb;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.common.timer;
using game.common.manager;
using System.Collections.Generic;

namespace game.modules.operateactivity.oasevendaysfestival
{
    public class OASevenDaysFestivalManager
    {
        public static string SEVEN_FESTIVAL_UPDATE_TOTAL_PROGRESS = "SevenFestivalUpdateTotalProgress";
        public static string SEVEN_FESTIVAL_UPDATE_DAY_LIST_INFO = "SevenFestivalUpdateDayListInfo";
        public static string SEVEN_FESTIVAL_UPDATE_VIEW = "SevenFestivalUpdateView";

        private static OASevenDaysFestivalManager m_Instance;
        /// <summary>
        /// The constructor assigns m_Instance, so the first access creates the instance and later
        /// accesses return that same object.
        /// </summary>
        public static OASevenDaysFestivalManager Instance
        {
            get
            {
                // The constructor registers itself as the instance; creating another manager
                // replaces the shared instance.
                return m_Instance ?? new OASevenDaysFestivalManager();
            }
        }

        public DynamicActivityId OAId { get; private set; }
        public bool IsEventOpen { get; set; }
        public int EventDays { get; set; }
        /// <summary>
        /// Server time recorded in StoreDayInfos; GetRemainTime measures the elapsed time from this
        /// point.
        /// </summary>
        public int m_LoginTime { get; set; }
        public int EventRemainTime { get; set; }
        /// <summary>
        /// Total number of tasks across all non-final days, counted in StoreDayInfos.
        /// </summary>
        public int MaxProgessNum { get; private set; }
        public bool IsGetFinalAward { get; set; }
        public bool NeedDisplayRedDot { get; set; }
        public bool IsRedDotInfoInitialized { get; private set; }
        public int SelectedDay { get; set; }

        /// <summary>
        /// Day number of the final-reward entry. It starts at 8 and is replaced by the last entry's
        /// day in StoreDayInfos.
        /// </summary>
        public int FinalDay { get; set; }

        public int EventTotalDays { get; set; }

        /// <summary>
        /// Daily task lists keyed by day. The progress and red-dot loops read keys 1 to Count, so
        /// the days must be numbered consecutively from 1.
        /// </summary>
        private Dictionary<int, List<DayInfo>> m_EventInfoDic = new Dictionary<int, List<DayInfo>>();
        /// <summary>
        /// Final reward tiers, read in list order. The tier lookups expect their right values to go
        /// up.
        /// </summary>
        private List<DayInfo> m_FinalAwardList = new List<DayInfo>();

        public OASevenDaysFestivalManager()
        {
            m_Instance = this;
            IsRedDotInfoInitialized = false;
            OAId = DynamicActivityId.DynamicActivity_7DayHappy;
            SelectedDay = 1;
            FinalDay = 8;

            // 首次加载界面时设定红点是否显示
            if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_7DayHappy))
            {
                // The red-dot flag is only set here when the activity is open; otherwise it keeps
                // its default of false.
                NeedDisplayRedDot = OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_7DayHappy);
            }

            IsGetFinalAward = false;
        }

        /// <summary>
        /// Empties every stored day list before clearing the dictionary, so lists handed out
        /// earlier by GetEventInfo also end up empty.
        /// </summary>
        public void ClearData()
        {
            foreach (List<DayInfo> dayInfoList in m_EventInfoDic.Values)
            {
                dayInfoList.Clear();
            }

            m_EventInfoDic.Clear();
            m_FinalAwardList.Clear();
            IsGetFinalAward = false;
        }

        /// <summary>
        /// For example, eight entries for days 1 to 8 store days 1 to 7, set FinalDay to 8 and
        /// EventTotalDays to 7. If data is empty, FinalDay and the final list keep their earlier
        /// values.
        /// </summary>
        public void StoreDayInfos(List<Ret7DayHappy> data)
        {
            MaxProgessNum = 0;
            int dataCount = data.Count;
            for (int i = 0; i < dataCount; i++)
            {
                if (i < dataCount - 1)
                {
                    m_EventInfoDic[data[i].day] = data[i].day_info;
                    MaxProgessNum += data[i].day_info.Count;
                }
                else
                {
                    FinalDay = data[i].day;
                    m_FinalAwardList = data[i].day_info;
                }
            }

            EventTotalDays = FinalDay - 1;

            // Records the server time of this data so that GetRemainTime can subtract the time
            // that has passed since.
            m_LoginTime = ServerTime.Instance.GetTime();

            // The final reward counts as claimed if any tier is in state 2.
            for (int i = 0; i < m_FinalAwardList.Count; i++)
            {
                if (m_FinalAwardList[i].award_state == 2)
                {
                    IsGetFinalAward = true;
                    break;
                }
            }
        }

        public bool IsEventOverdue()
        {
            return GetRemainTime() <= 0;
        }

        /// <summary>
        /// Remaining time at storage minus the time elapsed since. For example, EventRemainTime
        /// 3600, m_LoginTime 1000 and a current time of 1600 give 3000.
        /// </summary>
        public int GetRemainTime()
        {
            return EventRemainTime - ServerTime.Instance.GetTime() + m_LoginTime;
        }
        /// <summary>
        /// Shown only when the activity is open and the function check passes.
        /// </summary>
        public bool IsNeedShow()
        {
            if (!OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_7DayHappy))
            {
                return false;
            }


            if (UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncActivity7DaysFes))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A day that has not been stored returns a new empty list rather than null.
        /// </summary>
        public List<DayInfo> GetEventInfo(int day)
        {
            if (m_EventInfoDic.ContainsKey(day))
            {
                return m_EventInfoDic[day];
            }

            return new List<DayInfo>();
        }

        /// <summary>
        /// Changes only the first entry with a matching index, and only when isAwardObtained is
        /// true; false leaves the state as it is.
        /// </summary>
        public void ChangeEventInfoState(int day, int index, bool isAwardObtained)
        {
            if (m_EventInfoDic.ContainsKey(day))
            {
                List<DayInfo> dayInfoList = m_EventInfoDic[day];
                for (int i = 0; i < dayInfoList.Count; i++)
                {
                    if (dayInfoList[i].index == index)
                    {
                        if (isAwardObtained)
                        {
                            dayInfoList[i].award_state = 2;
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the tasks in state 2 across days 1 to Count. A missing day key in that range
        /// throws KeyNotFoundException.
        /// </summary>
        public int GetCurrentTotalEventProgress()
        {
            int eventProgress = 0;
            for (int i = 1; i <= m_EventInfoDic.Count; i++)
            {
                List<DayInfo> dayInfoList = m_EventInfoDic[i];
                for (int j = 0; j < dayInfoList.Count; j++)
                {
                    if (dayInfoList[j].award_state == 2)
                    {
                        eventProgress++;
                    }
                }
            }

            return eventProgress;
        }

        /// <summary>
        /// Sets the flag when time remains and any day task is in state 1, or when after day 7 the
        /// unclaimed final reward's first threshold has been reached; otherwise clears it.
        /// </summary>
        public void CheckNeedDisplayMenuRedDot()
        {
            if (GetRemainTime() > 0)
            {
                for (int i = 1; i <= m_EventInfoDic.Count; i++)
                {
                    List<DayInfo> dayInfoList = m_EventInfoDic[i];
                    for (int j = 0; j < dayInfoList.Count; j++)
                    {
                        if (dayInfoList[j].award_state == 1)
                        {
                            NeedDisplayRedDot = true;
                            return;
                        }
                    }
                }

                // Reads m_FinalAwardList[0], so the final list must not be empty when EventDays is
                // over 7.
                if (EventDays > 7 && IsGetFinalAward == false && GetCurrentTotalEventProgress() >= m_FinalAwardList[0].right)
                {
                    NeedDisplayRedDot = true;
                    return;
                }
            }
            NeedDisplayRedDot = false;
        }

        /// <summary>
        /// Only code 0 counts as success. Any other code is logged and shows the common error alert
        /// before false is returned.
        /// </summary>
        public bool IsRequestSuccess(int errorCode)
        {
            switch(errorCode)
            {
                case 0:
                    return true;
                default:
                    break;
            }

            SuperDebug.LogWarning("=== 7 targets server response result: " + errorCode + " ===");
            AlertPup.Instance().AlertOfTextID("UI_Common_Text_131");
            return false;
        }

        public DayInfo GetFirstFinalAward()
        {
            if (m_FinalAwardList.Count == 0)
            {
                return null;
            }

            return m_FinalAwardList[0];
        }

        /// <summary>
        /// Returns the highest tier whose right value has been reached, or null if none has. For
        /// rights [10, 20, 30] and progress 15 the loop stops at i = 1, which returns the tier for
        /// 10.
        /// </summary>
        public DayInfo GetCurrentFinalAward()
        {
            int totalProgress = GetCurrentTotalEventProgress();
            int i = 0;
            for (; i < m_FinalAwardList.Count; i++)
            {
                if (totalProgress < m_FinalAwardList[i].right)
                {
                    break;
                }
            }

            if (i == 0)
            {
                return null;
            }

            return m_FinalAwardList[i - 1];
        }

        /// <summary>
        /// Returns the first tier not yet reached, or null if all are reached. For rights [10, 20,
        /// 30], progress 15 gives the tier for 20 and progress 35 gives null.
        /// </summary>
        public DayInfo GetNextFinalAward()
        {
            int totalProgress = GetCurrentTotalEventProgress();
            int i = 0;
            for (; i < m_FinalAwardList.Count; i++)
            {
                if (totalProgress < m_FinalAwardList[i].right)
                {
                    break;
                }
            }

            if (i == m_FinalAwardList.Count)
            {
                return null;
            }

            return m_FinalAwardList[i];
        }

        /// <summary>
        /// Takes the first item of the first tier, so both lists must be non-empty.
        /// </summary>
        public int GetFinalAwardItemId()
        {
            return m_FinalAwardList[0].items[0].item_id;
        }
    }
}
