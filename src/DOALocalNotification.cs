/*
 * Schedules and cancels Android local notifications through static calls on a native Java class.
 * Start loads push configuration rows. Rows with a positive interval become daily repeating
 * notifications, and the rest become one-shot notifications keyed by ID; anything already pending
 * is then cleared. On pause, it schedules the repeating notifications whose type is enabled and
 * unlocked, an energy-full notification, and an optional caller-supplied one, and it records
 * server time. On resume, it cancels everything and restarts the game if enough server time has
 * passed since that pause.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common;
using game.common.timer;
using game.modules.gameLogin;
using game.modules.settingsInfo;
using UnityEngine;

/// <summary>
/// 负责添加、删除本地推送
/// 推送配置文件来自csv，其中有一些通知需要通过扩展返回文字描述
/// </summary>
public class DOALocalNotification : MonoBehaviour
{
    #region member
    /// <summary>
    /// Rows with a positive interval. They are rescheduled on every pause at their configured hour,
    /// minute and second.
    /// </summary>
    private List<NotifyMessage> mRepeatNotifications = new List<NotifyMessage>();
    /// <summary>
    /// Rows with a non-positive interval, keyed by config ID. NotifyEnergyFull looks up ID 4 here.
    /// </summary>
    private Dictionary<int, NotifyMessage> mPredefinedNotifications = new Dictionary<int, NotifyMessage>();
    #endregion

    #region static member
    private static string fullClassName = "com.gl.notifyservice.NotifyService";
    private static string mainActivityClassName = "com.welrarex.doadoa.MainActivity";
    public static DOALocalNotification Instance { get; private set; }
    #endregion

    /// <summary>
    /// A single configuration row. Its display text is resolved through TextCsv.Load when the
    /// object is built.
    /// </summary>
    private class NotifyMessage
    {
        public int id;
        public string content;
        public int hour;
        public int minute;
        public int second;
        public TimeSpan interval;
        /// <summary>
        /// Compared with the NotifyType values in AddRepeatNotifications(NotifyType).
        /// </summary>
        public int typ;

        public NotifyMessage(PushMessageObj obj)
        {
            id = obj.ID;
            content = TextCsv.Load(obj.desc);
            hour = obj.apper_hour;
            minute = obj.apper_minute;
            second = obj.apper_second;
            interval = new TimeSpan(obj.interval_hour, obj.interval_minute, obj.interval_second);
            typ = obj.type;
        }
    }
    public enum NotifyType
    {
        SongTiLi = 1,
        TiLiRecover = 2, //特殊推送，需要得到具体时间
        DWA = 3,
        JingJiChang = 4,
    }

    /// <summary>
    /// -1000 means no pause was recorded while logged in, so resuming skips the restart check.
    /// </summary>
    private int _lastTime = -1000;
  
    void Start()
    {
        // Instance is only assigned in Start, so code reading it before then sees null.
        Instance = this;
        LoadNotifications();
        // Runs after LoadNotifications because the removal loops walk the IDs loaded there. This
        // cancels anything left over from an earlier session.
        ClearAllNotifications();
    }

    void LoadNotifications()
    {
        Dictionary<int, PushMessageObj> dict = StaticData.GetDic<PushMessageObj>();
        foreach (var kv in dict)
        {
            var configObj = kv.Value;
            TimeSpan initTime = new TimeSpan(configObj.interval_hour, configObj.interval_minute, configObj.interval_second);
            string content = TextCsv.Load(configObj.desc);
            NotifyMessage msg = new NotifyMessage(configObj);
            // A positive total interval puts the row in the repeat list. Zero or negative puts it
            // in the dictionary, where Add throws on a duplicate ID.
            if (initTime.TotalSeconds > 0)
                mRepeatNotifications.Add(msg);
            else mPredefinedNotifications.Add(configObj.ID, msg);
        }

    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            //选中卡牌的界面 显示误删
            EventBus.Instance.Dispatch("LostFocus");

            if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDailyTask))
            {
                //养成中心体力推送
                AddRepeatNotifications(NotifyType.SongTiLi);
            }

            //体力推送
            GameSettingManager settingMng = GameSettingManager.Instance;
            // The energy notification depends only on this setting. The daily-task one above
            // depends only on the unlock.
            if (settingMng.PushEnargy)
            {
                NotifyEnergyFull();
            }
            //疯战推送
            if (settingMng.PushFight && UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDWAChampionship))
            {
                AddRepeatNotifications(NotifyType.DWA);
            }
            //疾风榜推送
            if (settingMng.PushArena && UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncArena))
            {
                AddRepeatNotifications(NotifyType.JingJiChang);
            }
            
            if (GameLoginManager.Instance.hasLogin)
            {
                // Only recorded while logged in. The resume branch compares against this value.
                _lastTime = ServerTime.Instance.GetTime();
            }

            // Optional supplier set by other code. Its notification always uses ID 8 and isn't
            // gated by any setting.
            if (XianShiJiFenChouKa != null)
            {
                NotifyConfig config = XianShiJiFenChouKa();
                AddNotify(8, config.StartTime, config.TimeInterval, Icon, Title, config.Content);
            }
        }
        else
        {
            // Cancels everything scheduled at pause, so nothing fires while the game is in the
            // foreground.
            ClearAllNotifications();

            if (GameLoginManager.Instance.hasLogin && _lastTime != -1000)
            {
                int curTime = ServerTime.Instance.GetTime();
                // For example, pausing at 10000 and resuming at 13700 gives 3700 ≥ 3600. Any
                // running guide is ended first, then the game restarts.
                if (curTime - _lastTime >= 3600)
                {
                    if (Guide.isStart)
                    {
                        Guide.Instance.GuideOver();
                    }
                    GameLoginManager.Instance.ReStartGame();
                }
            }
        }

    }

    //////////// Notify extension//////////////////
    #region //养成中心体力推送 // 体力推送
    public void NotifyEnergyFull()
    {
        if (UserManager.Instance != null && UserManager.Instance.UserInfo != null)
        {
            PlayerLevelExpObj nextLevelExpObj = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);

            if (nextLevelExpObj != null && commonObj != null)
            {
                // Energy missing to reach the level's maximum. If it is zero or negative the
                // player is full and nothing is scheduled.
                int cutPhy = nextLevelExpObj.max_power - UserManager.Instance.UserInfo.phy;

                if (cutPhy > 0)
                {
                    // Recovery per point times missing points, used as seconds below. For example,
                    // power_recover 300 with 20 points missing gives 6000 s, which fires 100
                    // minutes from now.
                    int time = commonObj.power_recover * cutPhy;
                    NotifyMessage msg;
                    // Row 4 supplies the ID, interval and text. If the row is absent, no
                    // notification is added.
                    mPredefinedNotifications.TryGetValue(4, out msg);
                    if (msg != null)
                    {
                        AddNotify(msg.id, DateTime.Now.AddSeconds(time), msg.interval, Icon, Title, msg.content);
                    }
                }
            }

        }
    }
    #endregion

    #region add , remove notify
    //ClearAll, Remove, AddNotify
    private void ClearAllNotifications()
    {
        // Each known ID is removed individually, and then the native side is asked to clear
        // whatever remains.
        for (int i = 0; i < mRepeatNotifications.Count; i++)
        {
            RemoveNotify(mRepeatNotifications[i].id);
        }
        foreach (var kv in mPredefinedNotifications)
        {
            RemoveNotify(kv.Key);
        }
        ClearAll();
    }

    private void AddRepeatNotifications()
    {
        for (int i = 0; i < mRepeatNotifications.Count; i++)
        {
            var v = mRepeatNotifications[i];
            DateTime now = DateTime.Now;
            // Today at the configured time, moved to tomorrow if that time has passed. For
            // example, at 21:00 a 12:00 row fires at 12:00 the next day. An hour outside 0–23
            // makes the constructor throw.
            DateTime time = new DateTime(now.Year, now.Month, now.Day, v.hour, v.minute, v.second);
            if (now > time) time = time.AddDays(1);
            AddNotify(v.id, time, v.interval, Icon, Title, v.content);
        }
    }

    /// <summary>
    /// Same scheduling as the overload above, but limited to rows whose typ equals the given type.
    /// </summary>
    private void AddRepeatNotifications(NotifyType t)
    {
        for (int i = 0; i < mRepeatNotifications.Count; i++)
        {
            var v = mRepeatNotifications[i];
            if (v.typ == (int) t)
            {
                DateTime now = DateTime.Now;
                DateTime time = new DateTime(now.Year, now.Month, now.Day, v.hour, v.minute, v.second);
                if (now > time) time = time.AddDays(1);
                AddNotify(v.id, time, v.interval, Icon, Title, v.content);
            }
        }
    }

    #endregion

    #region debug
    public void TestAddNotify()
    {
        // Debug notification with fixed ID 777 that fires 5 seconds from now with a zero interval.
        AddNotify(777, DateTime.Now + TimeSpan.FromSeconds(5), default(TimeSpan), Icon, "test add notify", "test add notify content");
    }

    public void TestClearNotify()
    {
        ClearAll();
    }

    public void TestNotifyTili()
    {
        if ( UserManager.Instance != null && UserManager.Instance.UserInfo != null )
        {
            PlayerLevelExpObj nextLevelExpObj = StaticData.GetData<PlayerLevelExpObj>( UserManager.Instance.UserInfo.level );
            CommonObj commonObj = StaticData.GetData<CommonObj>( 1 );

            if ( nextLevelExpObj != null && commonObj != null )
            {
                NotifyMessage msg;
                mPredefinedNotifications.TryGetValue( 4, out msg );
                if ( msg != null )
                {
                    // Same lookup as NotifyEnergyFull, but it fires 5 seconds out regardless of
                    // the current energy.
                    AddNotify( msg.id, DateTime.Now.AddSeconds( 5 ), msg.interval, Icon, Title, msg.content );
                }
            }

        }
    }
    #endregion


    #region native life cycle
    private const string Title = "DOA";
    private const string Icon = "app_icon";

    public class NotifyConfig
    {
        public string Content;
        public DateTime StartTime;
        public TimeSpan TimeInterval;
    }

    /// <summary>
    /// Returns the content, start time and interval for an extra notification. Null means none is
    /// scheduled.
    /// </summary>
    public Func<NotifyConfig> XianShiJiFenChouKa; 

    private static void AddNotify(int id, DateTime time, TimeSpan interval, string smallIcon, string title, string content)
    {
        // A new native class handle is created for every call and disposed by the using block.
        using (var nativeClass = new AndroidJavaClass(fullClassName))
        if (nativeClass != null)
        {
            // The native side receives a delay relative to now in milliseconds, not an absolute
            // time. For example, a time 90 s ahead sends 90000, and a past time sends a negative
            // value.
            TimeSpan diff = time - DateTime.Now;
            //call native static function
            nativeClass.CallStatic("UnityAddNotify", id, (long)diff.TotalMilliseconds, (long)interval.TotalMilliseconds, smallIcon, title, content, mainActivityClassName);
        }
    } 

    private static void RemoveNotify(int id)
    {
        using (var nativeClass = new AndroidJavaClass(fullClassName))
        if (nativeClass != null)
        {
            // Cancels one notification by the same ID it was added with.
            nativeClass.CallStatic("UnityRemoveNotify", id);
        }
    }

    /// <summary>
    /// should call at game terminal
    /// </summary>
    private static void ClearAll()
    {
        using (var nativeClass = new AndroidJavaClass(fullClassName))
        if (nativeClass != null)
        {
            // Native call that clears all notifications at once, regardless of ID.
            nativeClass.CallStatic("UnityClearNotification");
        }
    }
    #endregion
}
