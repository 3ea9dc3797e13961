/*
 * Keeps the client-side state of the seven-day sign-in event: the per-day sign records pushed by
 * the server and the event's time window. RegisterServerPush must run first. After that, each
 * SYNC_SEVEN_SIGN_INFO push replaces the stored list and is re-broadcast on the EventBus as
 * UPDATE_SIGN_LIST_INFO. SetFirstLoginTime must be called before the time queries, since it
 * records the start time and the server time of the call and precomputes the overall countdown and
 * a per-day table; GetRemainTime, IsNeedShow and CheckNeedDisplayMenuRedDot read from that
 * snapshot.
 */
using System.Collections.Generic;
using MsgPb;
using game.common;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using game.common.timer;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using game.modules;

/// <summary>
/// 7日登录宫中控制器
/// </summary>
public class UIEvent7DaysSignManager {
    /// <summary>
    /// Set by the constructor, so the first Instance access creates and stores the object and later
    /// accesses return it.
    /// </summary>
    private static UIEvent7DaysSignManager m_Instance;
    private List<MsgPb.SevenSignedInfo> m_InfoList = new List<MsgPb.SevenSignedInfo>();

    /// <summary>
    /// Filled by SetFirstLoginTime with seven entries, index 0 for day 1; empty until then.
    /// </summary>
    private List<int> m_RemainderTimeList = new List<int>();    //当前天开始到活动结束有多少秒

    public UIEvent7DaysSignManager() {
        m_Instance = this;
    }

    public static UIEvent7DaysSignManager Instance {
        get {
            return m_Instance ?? (new UIEvent7DaysSignManager());
        }
    }

    /// <summary>
    /// 首次登录时间
    /// </summary>
    public int FirstLoginTime { get; private set; }

    /// <summary>
    /// 首次登录第几周的登录时间
    /// </summary>
    public int LoginTime { get; private set; }

    /// <summary>
    /// 活动每次登录的倒计时
    /// </summary>
    public int EventRemainTime { get; private set; }

    /// <summary>
    /// 注册监听
    /// </summary>
    public void RegisterServerPush() {
        NetService.Instance().RegisterFeedback(Command.SYNC_SEVEN_SIGN_INFO, SyncSevenSignInfo);
    }

    /// <summary>
    /// 服务端推送更新签到信息
    /// 0 未签  1 可签  2 已签
    /// </summary>
    /// <param name="bytes"></param>
    private void SyncSevenSignInfo(byte[] bytes) {
        SyncSevenSignList dataInfo = ProtobufHelper.DeSerialize<SyncSevenSignList>(bytes);
        // The whole list is replaced, not merged, so records missing from a push are dropped.
        m_InfoList = dataInfo.day;

        SimpleEvent se = new SimpleEvent(Event7DaysSignEvent.UPDATE_SIGN_LIST_INFO);
        // Listeners receive the full deserialized message as data[0], not just the day list.
        se.data = new object[] { dataInfo };
        EventBus.Instance.Dispatch(se);
    }

    /// <summary>
    /// 获取7日签到信息
    /// </summary>
    /// <returns></returns>
    public List<MsgPb.SevenSignedInfo> GetSevenSignInfo() {
        return m_InfoList;
    }

    /// <summary>
    /// 更新一条签到信息
    /// </summary>
    /// <param name="info"></param>
    public void UpdateSevenSignInfo(MsgPb.SevenSignedInfo info) {
        for (int i = 0; i < m_InfoList.Count; i++) {
            // Matches by day number; every entry with that day is replaced, and an unknown day
            // changes nothing.
            if (m_InfoList[i].day == info.day) {
                m_InfoList[i] = info;
            }
        }
    }

    /// <summary>
    /// 设置开始时间
    /// </summary>
    /// <param name="createTime"></param>
    public void SetFirstLoginTime(int createTime) {
        FirstLoginTime = createTime;
        // LoginTime anchors EventRemainTime to this moment so GetRemainTime can subtract the time
        // elapsed since.
        LoginTime = ServerTime.Instance.GetTime();
        //计算活动的剩余时间
        System.DateTime firstLoginTime = TimeUtils.GetTime(FirstLoginTime);
        System.DateTime lastLoginTime = new System.DateTime(firstLoginTime.Year, firstLoginTime.Month, firstLoginTime.Day, 23, 59, 59);
        // The window ends at 23:59:59 six days after the first login date, the seventh calendar
        // day: a first login on the 1st ends on the 7th at 23:59:59.
        lastLoginTime = lastLoginTime.AddDays(6); //开始时间加6天，生成最后一天
        System.TimeSpan ts = lastLoginTime - TimeUtils.GetTime(ServerTime.Instance.GetTime());
        EventRemainTime = (int)ts.TotalSeconds;

        m_RemainderTimeList.Clear();
        for (uint i = 1; i <= 7; i++) {
            m_RemainderTimeList.Add(CalculateRemainTime(i));
        }
    }

    /// <summary>
    /// Seconds from now until 23:59:59 of a day derived from the first login date: days 1 and 2
    /// both use the first date itself, day 3 adds one day, day 4 adds two. With a first login on
    /// the 10th, day 4 counts down to the 12th at 23:59:59. The result goes negative after that
    /// deadline.
    /// </summary>
    private int CalculateRemainTime(uint day) {
        System.DateTime firstLoginTime = TimeUtils.GetTime(FirstLoginTime);
        System.DateTime lastLoginTime = new System.DateTime(firstLoginTime.Year, firstLoginTime.Month, firstLoginTime.Day, 23, 59, 59);
        if (day > 2) {
            lastLoginTime = lastLoginTime.AddDays(day - 2);
        }
        System.TimeSpan nextTs = lastLoginTime - TimeUtils.GetTime(ServerTime.Instance.GetTime());
        return (int)nextTs.TotalSeconds;
    }

    /// <summary>
    /// 从当前天开始到活动结束的的剩余时间
    /// （今天的和后面还能签到的都要提示）
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public int GetRemainderTime(uint day) {
        // Only the upper bound is checked; before SetFirstLoginTime the list is empty, so every
        // day shows the localized alert and yields 0.
        if (day > m_RemainderTimeList.Count) {
            AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_37"));
            return 0;
        }
        return m_RemainderTimeList[(int)day - 1];
    }

    //返回从活动开始到现在的活动剩马时间
    public int GetRemainTime() {
        // EventRemainTime was measured at LoginTime, so the time elapsed since then is subtracted:
        // with 3600 stored and 600 seconds passed, the result is 3000.
        return EventRemainTime - ServerTime.Instance.GetTime() + LoginTime;
    }

    /// <summary>
    /// 功能解锁
    /// (打开7日登录,是不是需要判断7日的剩余时间来判断播不播放)
    /// </summary>
    /// <returns></returns>
    public bool IsNeedShow() {
        if (GetRemainTime() <= 0) {
            return false;
        }
        return UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncSevenDaySignIn) && GetRemainTime() > 0;
    }

    /// <summary>
    /// 检测当前活动
    /// </summary>
    public bool CheckNeedDisplayMenuRedDot() {
        if (GetRemainTime() > 0) {
            // Returns true as soon as any day is CAN_SIGN while the event runs; an empty list
            // yields false.
            for (int i = 0; i < m_InfoList.Count; i++) {
                if (m_InfoList[i].state == (uint)SevenSignedState.CAN_SIGN) {
                    return true;
                }
            }
        }
        return false;
    }
}
