/*
 * Holds the data for the workday welfare tab and orders its rows. OAWelfareCellData carries one
 * task's config, server info, progress and state, and sorts by state, then by welfare_rank_id. On
 * Open, OAWelfarePage registers its events, fills the header text and countdown, hides the list
 * and requests the welfare list. Each reply goes to RefreshList, which rebuilds every row from the
 * week's config, overlays the server entries, sorts, shows the list and updates the tab red dot.
 * Close removes the same four handlers that Open adds, so Open and Close must be called in pairs.
 */
using System;
using Assets.Scripts.lib.eventBus;
using utils;
using Assets.Scripts.lib.superList;
using game.common.manager;
using game.common.timer;
using game.modules.Shop;
using game.modules.task;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace game.modules.operateActivity
{
    public class OAWelfareCellData:IComparable
    {
        public System.Action ClickGetWelfare;
        /// <summary>
        /// 配置数据
        /// </summary>
        public WorkdayWelfareObj ConfigData { get; set; }

        /// <summary>
        /// 数据（data里以头发亮是否完成）
        /// </summary>
        public WorkdayWelfareInfo MsgData { get; set; }

        /// <summary>
        /// 现在的进度
        /// </summary>
        public int FinishValue { get; set; }

        /// <summary>
        /// 领取状态
        /// </summary>
        public ETaskState State { get; set; }
        /// <summary>
        /// 比较函数
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // The argument is cast with as and read directly, so only OAWelfareCellData values may
            // be compared. With equal states a lower rank goes first, e.g. this rank 2 against
            // rank 5 returns -1.
            OAWelfareCellData data = obj as OAWelfareCellData;
            if (data.State == this.State)//这个数据和比较数据的状态相等
            {
                if (data.ConfigData.welfare_rank_id < this.ConfigData.welfare_rank_id)
                {
                    return 1;
                }
                else if (data.ConfigData.welfare_rank_id == this.ConfigData.welfare_rank_id)
                {
                    return 0;
                }
                else
                { return -1; }
            }
            else if(data.State == ETaskState.EState_CanAward)//比较数据状态为可完成
            {
                // Every other state sorts after CanAward, e.g. Go against CanAward, so the order
                // relies on the mixed-state rules staying consistent.
                if (this.State == ETaskState.EState_Finished || this.State == default(ETaskState))
                { return 1; }
                else
                {
                    return 1;
                }
            }
            else 
            {
                // When the other row is Finished, this row returns -1 and goes before it.
                if (data.State == ETaskState.EState_Finished)
                {
                    if (this.State == ETaskState.EState_CanAward || this.State == default(ETaskState))
                    { return -1; }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // Here the other row is neither CanAward nor Finished, and its state differs
                    // from this row's. A CanAward row goes first; any other state returns 1.
                    if (this.State == ETaskState.EState_CanAward)
                    { return -1; }
                    else
                    {
                        return 1;
                    }
                }
            }
        }
    }

    public class OAWelfarePage : OATabPageBase
    {
        [UIChild("Text_time_num")]
        private Text m_time;

        [UIChild("Text_introduction")]
        private Text m_desc;

        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer m_timer;

        [UIChild("Panel_superList")]
        private SuperList m_superList;

        private List<OAWelfareCellData> m_cellDataList;
        private SyncWorkdayWelfareList m_welfareList;
        /// <summary>
        /// Stamina purchase progress and target, copied from the type-10 task in SetMsgPbData and
        /// advanced by BuyPhysicalSucceed.
        /// </summary>
        private int nowBuyPhysicalCount;
        private int needBuyPhysicalCount;
        private void Awake()
        {
            this.InitAllChildren();
        }
        /// <summary>
        /// 数据初始化
        /// </summary>
        /// <param name="WorkdayWelfareActivityObjId"></param>
        private void InitData(int WorkdayWelfareActivityObjId)
        {
            // A new list is built on every call, so states set earlier, for example by
            // WelfareFinish, are replaced by whatever the server data says.
            m_cellDataList = new List<OAWelfareCellData>();
            WorkdayWelfareActivityObj WelfareActivityData;
            // An id missing from config falls back to the last row of the activity list, so some
            // task set is always shown.
            if (StaticData.IsIDExists<WorkdayWelfareActivityObj>(WorkdayWelfareActivityObjId))
            {
                WelfareActivityData =
                StaticData.GetData<WorkdayWelfareActivityObj>(WorkdayWelfareActivityObjId);
            }
            else
            {
                var list = StaticData.GetList<WorkdayWelfareActivityObj>();
                WelfareActivityData = list[list.Count - 1];
            }
            for (int i = 0; i < WelfareActivityData.task_id.Length; i++)
            {
                OAWelfareCellData data = new OAWelfareCellData();
                // Each task_id entry is a string holding a WorkdayWelfareObj id; rows follow the
                // config order until they are sorted.
                data.ConfigData = StaticData.GetData<WorkdayWelfareObj>(int.Parse(WelfareActivityData.task_id[i]));
                m_cellDataList.Add(data);
            }
        }
        /// <summary>
        /// Converts server time to a DateTime and returns the tool's week-of-year number for it.
        /// </summary>
        private int GetNowWeekNum()
        {
            int nowTime = ServerTime.Instance.GetTime();
            DateTime time = TimeUtils.GetTime(nowTime);
            return OAWelfareTool.GetWeekOfYear(time);
        }

        /// <summary>
        /// 活动完成
        /// </summary>
        /// <param name="obj"></param>
        private void WelfareFinish(SimpleEvent obj)
        {
            // The payload is the List<uint> of ids from the finish notification. Each matching row
            // becomes CanAward, and ids with no row are ignored. MsgData is not touched.
            var taskIdList = (List<uint>) obj.data[0];
            foreach (var taskId in taskIdList)
            {
                for (int i = 0; i < m_cellDataList.Count; i++)
                {
                    if (m_cellDataList[i].ConfigData.ID == taskId)
                    {
                        m_cellDataList[i].State = ETaskState.EState_CanAward;
                        break;
                    }
                }
            }
            // The sort uses OAWelfareCellData.CompareTo, so newly claimable rows move ahead before
            // the list is reset.
            m_cellDataList.Sort();
            m_superList.SetData(m_cellDataList);
        }

        /// <summary>
        /// 领取成功
        /// </summary>
        /// <param name="obj"></param>
        private void GetWelfareSuccess(SimpleEvent obj)
        {
            var data = (SyncWorkdayWelfareList) obj.data[0];
            RefreshList(data);
        }
        /// <summary>
        /// 购买体力成功
        /// </summary>
        /// <param name="obj"></param>
        private void BuyPhysicalSucceed(SimpleEvent obj)
        {
            // Counts a purchase made while the page is open and asks for fresh server data only
            // while the count is below the target. For example, with target 3 and count 1, a
            // purchase makes 2 and sends a request; the next purchase reaches 3 and sends none.
            nowBuyPhysicalCount++;
            if (nowBuyPhysicalCount<needBuyPhysicalCount)
            {
                ReqList(null);
            }                
            
        }
        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);
            // Marking the activity as opened makes the manager's red dot initialisation treat
            // later logins as non-first.
            OperateActivityManager.Instance.SetOAHadOpened(m_selfOAId, true);
            EventBus.Instance.Add("OA_GET_WELFARE_SUCCESS", GetWelfareSuccess);
            EventBus.Instance.Add("OA_WELFARE_FINISH", WelfareFinish);
            EventBus.Instance.Add("BUG_PHYSICAL_SUCCEED", BuyPhysicalSucceed);
            // A daily reset re-requests the list, because the server may return a different week
            // and progress.
            EventBus.Instance.Add("EVERYDAY_DATA_RESET_ZERO",ReqList);
            RefreshPanel();
            // Kept hidden until the first RefreshList, so stale rows are not shown while the
            // request is pending.
            m_superList.gameObject.SetActive(false);
            ReqList(null);
        }

        private void ReqList(SimpleEvent obj)
        {
            OAWelfareDataManager.Instance.RequestWorkdayWelfareListMethod(RefreshList);
        }

        private void RefreshPanel()
        {
            m_time.text = TextCsv.Load(StaticData.GetData<OperateActivityObj>((int)m_selfOAId).activity_time_desc);

            m_desc.text = TextCsv.Load(StaticData.GetData<OperateActivityObj>((int) m_selfOAId).activity_desc);

            // The countdown runs from the remaining time in the manager's window. When it ends,
            // CloseWelfarePanel closes the activity.
            int end = OAWelfareTool.GetWorkDayWelfareRemainingTime(OAWelfareDataManager.Instance.TimeData);
            m_timer.InitTimer(end, CloseWelfarePanel, TimerShowFormot.DHHMMSS);
        }

        private void CloseWelfarePanel()
        {
            OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId);
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="welfareList"></param>
        private void RefreshList(SyncWorkdayWelfareList welfareList)
        {
            // The server's week number picks which task set from config is shown.
            InitData(welfareList.week);
            for (int i = 0; i < welfareList.workday_welfare.Count; i++)
            {
                SetMsgPbData(welfareList.workday_welfare[i]);  
            }
            m_cellDataList.Sort();
            m_superList.SetData(m_cellDataList);
            m_superList.gameObject.SetActive(true);
            // The tab red dot is on exactly when at least one row is CanAward after the overlay.
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, HaveCanGet(m_cellDataList));
        }

        private bool HaveCanGet(List<OAWelfareCellData> m_cellDataList)
        {
            for (int i = 0; i < m_cellDataList.Count; i++)
            {
                if (m_cellDataList[i].State == ETaskState.EState_CanAward)
                {
                    return true;
                }                
            }
            return false;
        }

        /// <summary>
        /// 服务器数据覆盖
        /// </summary>
        /// <param name="welfareInfo"></param>
        private void SetMsgPbData(WorkdayWelfareInfo welfareInfo)
        {
            // A config row with no matching server entry keeps MsgData null, FinishValue 0 and the
            // default state. For a matched row, a taken award gives Finished, progress below
            // counter gives Go, and anything else gives CanAward, e.g. counter 5 with value 3
            // gives Go and with value 5 gives CanAward.
            for (int i = 0; i < m_cellDataList.Count; i++)
            {
                if (m_cellDataList[i].ConfigData.ID == welfareInfo.id)
                {
                    m_cellDataList[i].MsgData = welfareInfo;
                    m_cellDataList[i].FinishValue = (int) welfareInfo.value;
                    if (welfareInfo.has_take_award)
                    {
                        m_cellDataList[i].State = ETaskState.EState_Finished;
                    }
                    else if (welfareInfo.value < (ulong) m_cellDataList[i].ConfigData.counter)
                    {
                        m_cellDataList[i].State = ETaskState.EState_Go;
                    }
                    else 
                    {
                        
                        m_cellDataList[i].State = ETaskState.EState_CanAward;
                    }
                    // The type-10 task supplies the stamina purchase counters used by
                    // BuyPhysicalSucceed.
                    if (m_cellDataList[i].ConfigData.type == 10)
                    {
                        nowBuyPhysicalCount = (int)welfareInfo.value;
                        needBuyPhysicalCount = m_cellDataList[i].ConfigData.counter;
                    }
                }
            }
        }

        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove("OA_GET_WELFARE_SUCCESS", GetWelfareSuccess);
            EventBus.Instance.Remove("OA_WELFARE_FINISH", WelfareFinish);
            EventBus.Instance.Remove("BUG_PHYSICAL_SUCCEED", BuyPhysicalSucceed);
            EventBus.Instance.Remove("EVERYDAY_DATA_RESET_ZERO", ReqList);
            m_timer.Dispose();
        }
    }
}
