/*
 * Tracks a seven-day target activity per account: its remaining time, which activity day it is,
 * each day's target cells and a main-menu red dot. SetFirstLoginTime is the entry point; it
 * derives the remaining seconds and day number, then requests each open day's list. The server
 * pushes day lists to ResponseTargetDaysInfo, which merges them into a per-day dictionary that the
 * UI reads through GetEventInfo and updates through ChangeEventInfoState. Red-dot state comes from
 * a startup event, from server pushes, or from CheckNeedDisplayMenuRedDot scanning the cached
 * cells. RegisterServerPush and InitEvent must run before that data arrives, or it is missed.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.common.manager;
using game.common.timer;
using game.modules;
using game.modules.gamemain;
using MsgPb;
using System.Collections.Generic;

/// <summary>
/// 七日目标活动管理器
/// </summary>
public class UIEvent7DaysTargetManager
{
    /// <summary>
    /// The shared instance, created lazily by Instance; the constructor also assigns it, so
    /// constructing another manager replaces it.
    /// </summary>
    private static UIEvent7DaysTargetManager m_Instance;
    public static UIEvent7DaysTargetManager Instance
    {
        get { return m_Instance ?? (m_Instance = new UIEvent7DaysTargetManager()); }
    }

    /// <summary>
    /// Server time captured in SetFirstLoginTime; GetRemainTime subtracts the time elapsed since
    /// this moment from EventRemainTime.
    /// </summary>
    private int m_LoginTime;

    /// <summary>
    /// Target cells keyed by activity day; each list holds at most one cell per target id.
    /// </summary>
    private Dictionary<uint, List<Event7DaysTargetCellDataInfo>> m_EventInfoDic = new Dictionary<uint, List<Event7DaysTargetCellDataInfo>>();

    /// <summary>
    /// 活动是否开启
    /// </summary>
    public bool IsEventOpen{ get;set; }
    /// <summary>
    /// 活动天数
    /// 活动天数 是从第一次显示list里的时间开始计时的（1 ~ 无限，若等于1就显示第一天的数据；若大于7则显示结束界面，可以领取第二阶段最终大奖）
    /// </summary>
    public int EventDays{ get;set; }

    /// <summary>
    /// 活动剩余时间
    /// </summary>
    public int EventRemainTime { get; private set; }

    /// <summary>
    /// 一共有几个完成度
    /// </summary>
    public int MaxProgessNum { get; private set; }

    /// <summary>
    /// 玩家领取创建角色的时间
    /// 22:00:00算为第一天时间，而七日目标活动却在23:59:59才算为第一天
    /// </summary>
    public int FirstLoginTime { get; private set; }

    /// <summary>
    /// 是否领取最终大奖
    /// </summary>
    public bool IsGetFinalReward { get; set; }

    /// <summary>
    /// 是否需要显示红点
    /// </summary>
    public bool NeedDisplayRedDot { get; private set; }

    /// <summary>
    /// 红点数据是否已经初始化
    /// </summary>
    public bool IsRedDotInfoInitialized { get; private set; }

    /// <summary>
    /// 构造器
    /// </summary>
    public UIEvent7DaysTargetManager()
    {
        m_Instance = this;
        IsRedDotInfoInitialized = false;

        // The total count of target config rows.
        MaxProgessNum = StaticData.GetList<ActivityTargetObj>().Count;
    }

    /// <summary>
    /// 初始化相关红点
    /// </summary>
    public void InitEvent()
    {
        // The initial red-dot value is only read once the red-dot init data has finished loading.
        EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", InitRedDotState); //红点初始化
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearData()
    {
        // Lists handed out by GetEventInfo are the same objects stored here, so clearing them also
        // empties any copies callers still hold.
        foreach (List<Event7DaysTargetCellDataInfo> eventInfoData in m_EventInfoDic.Values)
        {
            List<Event7DaysTargetCellDataInfo> infoList = eventInfoData;
            infoList.Clear();
        }

        m_EventInfoDic.Clear();
    }

    /// <summary>
    /// 设置红点状态（从服务器初始化数据）
    /// </summary>
    /// <param name="se"></param>
    private void InitRedDotState(SimpleEvent se)
    {
        // Sets IsRedDotInfoInitialized so callers can tell server-provided state apart from the
        // default false.
        NeedDisplayRedDot = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.SevenDaysTarget);
        IsRedDotInfoInitialized = true;
    }

    /// <summary>
    /// 请求目标天数信息回调处理
    /// </summary>
    /// <param name="bytes"></param>
    private void ResponseGetTargetDaysInfo(byte[] bytes)
    {
        SevenTargetOperateResult result = ProtobufHelper.DeSerialize<SevenTargetOperateResult>(bytes);
        // Only the result code is checked here; the day list itself arrives through the
        // RESPONSE_SEVEN_TARGET_LIST push.
        if (IsRequestSuccess((SevenTargetErrorCode)result.result) == false)
        {
            SuperDebug.LogWarning("=== 7 days target info get failure. ===");
            return;
        }
    }

    /// <summary>
    /// 目标天数信息监听（不管回复什么，都返回一天6个条目的数据哟）
    /// （7个条目，但是第七天的数据不存在，因为届时不显示第七天活动当天的界面，直接领取奖励）
    /// </summary>
    public void RegisterServerPush()
    {
        //目标条目信息
        NetService.Instance().RegisterFeedback(Command.RESPONSE_SEVEN_TARGET_LIST, ResponseTargetDaysInfo);
        //红点
        NetService.Instance().RegisterFeedback(Command.NTF_RED_POINT, ResponseTargetsRedPoints);
    }

    /// <summary>
    /// 目标天数信息回调处理
    /// </summary>
    /// <param name="bytes"></param>
    private void ResponseTargetDaysInfo(byte[] bytes)
    {
        ResponseSevenTargetList daySevenTargets = ProtobufHelper.DeSerialize<ResponseSevenTargetList>(bytes);

        // Returns the cached list for that day, or a new empty list that SetEventInfo stores after
        // the loop.
        List<Event7DaysTargetCellDataInfo> targetInfo = GetEventInfo(daySevenTargets.day);
        for (int i = 0; i < daySevenTargets.target.Count; i++)
        {
            Event7DaysTargetCellDataInfo cellDataInfo = new Event7DaysTargetCellDataInfo();
            cellDataInfo.m_Day = daySevenTargets.day;
            cellDataInfo.m_CellData = daySevenTargets.target[i];
            ActivityTargetObj config = StaticData.GetData<ActivityTargetObj>((int)cellDataInfo.m_CellData.id);
            // The target type is the first '$'-separated field of the config's type_rate, parsed
            // as an integer.
            cellDataInfo.m_TargetType = int.Parse(config.type_rate.Split('$')[0]);
            int changeIndex = 0;

            // Searches for a cell with the same target id so a repeated push replaces it rather
            // than adding a duplicate.
            for (; changeIndex < targetInfo.Count; changeIndex++)
            {
                if (targetInfo[changeIndex].m_CellData.id == cellDataInfo.m_CellData.id)
                {
                    break;
                }
            }
            if (changeIndex < targetInfo.Count)
            {
                targetInfo[changeIndex] = cellDataInfo;
            }
            else
            {
                targetInfo.Add(cellDataInfo);
            }
            
        }
        SetEventInfo(daySevenTargets.day, targetInfo);
        // The final-award flag is taken from whichever day's list arrived last.
        IsGetFinalReward = daySevenTargets.is_take_finally_award;
        //日标条目列表的数据 第[day]天的的数据改变了
        SimpleEvent se = new SimpleEvent(Event7DaysTargetEvent.UPDATE_DAY_LIST_INFO);
        // Listeners get the changed day so they can refresh only that day's list.
        se.data = new object[] { daySevenTargets.day };
        EventBus.Instance.Dispatch(se);
    }

    /// <summary>
    /// 目标条目红点监听
    /// </summary>
    /// <param name="bytes"></param>
    private void ResponseTargetsRedPoints(byte[] bytes)
    {
        NtfRedPoint daySevenTargets = ProtobufHelper.DeSerialize<NtfRedPoint>(bytes);
        // A show value of 0 or 1 turns the red dot on; any larger value turns it off.
        NeedDisplayRedDot = daySevenTargets.show <= 1;
        SimpleEvent se = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
        se.data = new object[] { MainViewRedDotType.SevenTarget, NeedDisplayRedDot };
        EventBus.Instance.Dispatch(se);
    }

    /// <summary>
    /// 初始化所有条目目标相关信息
    /// </summary>
    private void InitTargetInfos()
    {
        //活动未过期时请求已开放各天的条目信息
        if (IsEventOverdue() == false)
        {
            // Days past 7 are skipped below, so at most seven requests go out, for days 1 up to
            // EventDays.
            for (int day = 1; day <= EventDays; day++)
            {
                if (day < 8)
                {
                    RequestSevenTargetList request = new RequestSevenTargetList();
                    request.day = (uint)day;
                    DOAService.Instance.CallRemote<RequestSevenTargetList>(Command.REQUEST_SEVEN_TARGET_LIST, request, Command.SEVEN_TARGET_OPERATE_RESULT, ResponseGetTargetDaysInfo);
                }
            }
        }
    }

    #region 本地功能处理

    /// <summary>
    /// 设置第一次登录游戏的时间
    /// </summary>
    /// <param name="createTime"></param>
    public void SetFirstLoginTime(int createTime)
    {
        FirstLoginTime = createTime;
        // Must be set before InitTargetInfos runs, because IsEventOverdue measures elapsed time
        // from this value.
        m_LoginTime = ServerTime.Instance.GetTime();
        System.DateTime loginTime = TimeUtils.GetTime(FirstLoginTime);

        // The activity end is 23:59:59 on the creation date plus seven days, so the creation day
        // counts as day one whatever the hour.
        System.DateTime beginTime = new System.DateTime(loginTime.Year, loginTime.Month, loginTime.Day, 23, 59, 59);
        beginTime = beginTime.AddDays(7);
        System.TimeSpan span = beginTime - TimeUtils.GetTime(ServerTime.Instance.GetTime());
        // Example: created today at 10:00 and now 12:00, the end is today 23:59:59 plus 7 days,
        // giving 7*86400+43199 = 647999 seconds.
        EventRemainTime = (int)span.TotalSeconds;
        // Integer division: 647999/86400 is 7, so EventDays is 1. After the end, -100 gives 8 and
        // -90000 gives 9, so values above 7 mean the activity has finished.
        EventDays = (8 - EventRemainTime / 86400);
        InitTargetInfos();
    }

    /// <summary>
    /// 判断是否超出7天
    /// </summary>
    /// <returns></returns>
    public bool IsEventOverdue()
    {
        return GetRemainTime() <= 0;
    }

    /// <summary>
    /// 得到剩余时间
    /// </summary>
    /// <returns></returns>
    public int GetRemainTime()
    {
        // EventRemainTime is fixed when SetFirstLoginTime runs; the server time elapsed since then
        // is subtracted, so the result falls to zero and below without being recomputed.
        int remainTime = EventRemainTime - ServerTime.Instance.GetTime() + m_LoginTime;
        return remainTime;
    }

	/// <summary>
    /// 是否可以显示
    /// </summary>
    /// <returns></returns>
    public bool IsNeedShow()
    {
        if (GetRemainTime() <= 0)
        {
            return false;
        }
        // Once time remains, visibility depends only on whether the function is unlocked for the
        // user.
        return UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncSevenDayTarget) && (GetRemainTime() > 0 );
    }
    
    /// <summary>
    /// 设置事件的信息
    /// </summary>
    /// <param name="day"></param>
    /// <param name="infoList"></param>
    public void SetEventInfo(uint day, List<Event7DaysTargetCellDataInfo> infoList)
    {
        // Overwrites any existing list for the day.
        m_EventInfoDic[day] = infoList;
    }

    /// <summary>
    /// 得到事件的信息
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public List<Event7DaysTargetCellDataInfo> GetEventInfo(uint day)
    {
        if (m_EventInfoDic.ContainsKey(day))
        {
            return m_EventInfoDic[day];
        }
        // An unknown day gets a new, unstored list, so items added to it are lost unless
        // SetEventInfo is called.
        return new List<Event7DaysTargetCellDataInfo>();
    }

    /// <summary>
    /// 改变对应条目的状态
    /// </summary>
    /// <param name="day"></param>
    /// <param name="index"></param>
    /// <param name="isAwardObtained"></param>
    public void ChangeEventInfoState(uint day, uint index, bool isAwardObtained)
    {
        if (m_EventInfoDic.ContainsKey(day))
        {
            List<Event7DaysTargetCellDataInfo> eventInfoList = m_EventInfoDic[day];
            for (int i = 0; i < eventInfoList.Count; i++)
            {
                // The index argument is matched against the target id, not a list position; only
                // the first match is changed.
                if (eventInfoList[i].m_CellData.id == index)
                {
                    // A false flag leaves the state untouched; it never moves a cell back from
                    // Get.
                    if (isAwardObtained)
                    {
                        eventInfoList[i].m_CellData.state = (uint)ETargetCellState.Get;
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 获取当前所有事件的完成进度
    /// </summary>
    /// <returns></returns>
    public int GetCurrentTotalEventProgress()
    {
        int currentTotalProgess = 0;
        // Counts cells in the Get state across every cached day; days never fetched add nothing.
        foreach (List<Event7DaysTargetCellDataInfo> eventInfoList in m_EventInfoDic.Values)
        {
            for (int j = 0; j < eventInfoList.Count; j++)
            {
                if (eventInfoList[j].m_CellData.state == (uint)ETargetCellState.Get)
                {
                    currentTotalProgess++;
                }
            }
        }
        return currentTotalProgess;
    }

    /// <summary>
    /// 检测是否需要显示主界面红点
    /// </summary>
    public void CheckNeedDisplayMenuRedDot()
    {
        // After the activity ends the red dot is always cleared, whatever the cached cells say.
        if (GetRemainTime() > 0)
        {
            foreach (List<Event7DaysTargetCellDataInfo> eventInfoList in m_EventInfoDic.Values)
            {
                for (int j = 0; j < eventInfoList.Count; j++)
                {
                    // Any single claimable cell on any day is enough to show the dot.
                    if (eventInfoList[j].m_CellData.state == (uint)ETargetCellState.CanGet)
                    {
                        NeedDisplayRedDot = true;
                        return;
                    }
                }
            }

            // The final-award threshold is read from the award config row with id 1.
            ActivityTargetAwardObj config = StaticData.GetData<ActivityTargetAwardObj>(1);
            // The final award lights the dot only after day 7, when it is not yet taken and the
            // claimed-cell count reaches the config's number_rate.
            if (EventDays > 7 && !IsGetFinalReward && GetCurrentTotalEventProgress() >= config.number_rate)
            {
                NeedDisplayRedDot = true;
                return;
            }

        }

        NeedDisplayRedDot = false;
    }

	
	/// <summary>
    /// 请求是否成功
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public bool IsRequestSuccess(SevenTargetErrorCode errorCode)
    {
        // Only the success code returns true; every other code logs a warning and shows a generic
        // alert text.
        switch (errorCode)
        {
            case SevenTargetErrorCode.SevenTargetErrorCode_Success:
                break;
            default:
                SuperDebug.LogWarning("=== 7 targets server response result: " + errorCode + " ===");
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_131");
                return false;
        }
        return true;
    }

    #endregion
}
