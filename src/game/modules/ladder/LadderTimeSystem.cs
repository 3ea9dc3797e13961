/*
 * Turns server time-window configs into clock times and answers how long the current ladder stage
 * has left or whether it has begun. LadderTimeSystem asks the manager for the config until a reply
 * arrives. It keeps one LadderTime per main and sub state pair under a packed int key, updates
 * entries in place and dispatches EvtConfigChanged. LadderTime reads HHMM integers and builds
 * DateTimes on today's server date, moving times by a day for windows that cross midnight.
 */
using System;
using System.Collections.Generic;
using game.common.timer;

namespace game.modules.ladder
{
    public class LadderTime
    {
        private int beginHour;
        private int beginMinute;

        private int endHour;
        private int endMinute;

        private int originalBegin;
        private int originalEnd;

        public LadderTime(int begin, int end)
        {
            Set(begin, end);
        }

        public void Set(int begin, int end)
        {
            originalBegin = begin;
            originalEnd = end;

            // Reads HHMM: 2130 gives hour 21 and minute 30.
            beginMinute = begin % 100;
            beginHour = (begin / 100) % 100;

            endMinute = end % 100;
            endHour = (end / 100) % 100;
        }

        public override string ToString()
        {
            return string.Format("{0:00}:{1:00}:00 - {2:00}:{3:00}:00", beginHour, beginMinute, endHour, endMinute);
        }

        public DateTime Begin()
        {
            var now = Now();
            return new DateTime(now.Year, now.Month, now.Day, beginHour, beginMinute, 0);
        }

        public string BeginToString()
        {
            return string.Format("{0:00}:{1:00}", beginHour, beginMinute);
        }

        /// <summary>
        /// When begin is later than end, the window crosses midnight and ends tomorrow. For 2200 to
        /// 0130, this gives 01:30 on the next day.
        /// </summary>
        public DateTime End()
        {
            var now = Now();
            if (beginHour * 100 + beginMinute > endHour * 100 + endMinute)
            {
                var t = new DateTime(now.Year, now.Month, now.Day, endHour, endMinute, 0);
                t = t.AddDays(1);
                return t;
            }

            return new DateTime(now.Year, now.Month, now.Day, endHour, endMinute, 0);
        }

        public string EndToString()
        {
            return string.Format("{0:00}:{1:00}", endHour, endMinute);
        }

        /// <summary>
        /// Example for 22:00 to 01:30 at 00:45: End gives 01:30 tomorrow, the shift moves it to
        /// 01:30 today, and the result is 45 minutes. Past the end the result is zero.
        /// </summary>
        public TimeSpan TimeToEnd()
        {
            var now = Now();
            var end = End();
            // As in Started: after midnight, a window that crosses it ends today.
            if (end.Date > now.Date && now <= end.AddDays(-1))
            {
                end = end.AddDays(-1);
            }
            if (now < end)
            {
                return end - now;
            }
            else
            {
                return new TimeSpan();
            }
        }

        public bool Started()
        {
            var now = Now();
            var start = Begin();
            var end = End();
            // At 00:45 in a 22:00 to 01:30 window, both ends move back a day, to 22:00 yesterday
            // and 01:30 today, so the check returns true.
            if (end.Date > start.Date && now <= end.AddDays(-1))
            {
                start = start.AddDays(-1);
                end = end.AddDays(-1);
            }

            return start <= now && now <= end;
        }

        /// <summary>
        /// Every calculation in this class uses server time, not the device clock.
        /// </summary>
        public static DateTime Now()
        {
            return TimeUtils.GetTime(ServerTime.Instance.GetTime());
        }
    }

    public class LadderTimeSystem
    {
        public const string EvtConfigChanged = "LadderManager:TimeConfigChanged";
        private LadderManager owner = null;

        /// <summary>
        /// Set only once a reply with a times list arrives; until then each Init call sends another
        /// request.
        /// </summary>
        private bool Inited = false;
        private Dictionary<int, LadderTime> mTimeConfigs = new Dictionary<int, LadderTime>();

        public LadderTimeSystem(LadderManager mgr)
        {
            owner = mgr;
        }

        public void Init()
        {
            if (!Inited)
            {
                owner.ReqTimeConfig(null);
            }
        }

        public void Update(MsgPb.RetLadderTimeConfig msg)
        {
            // A reply without a times list changes nothing and sends no event. Pairs missing from
            // a reply keep their old windows.
            if (msg.times != null)
            {
                for (int i = 0; i < msg.times.Count; i++)
                {
                    var time = msg.times[i];
                    var key = Key(time.main_state, time.sub_state);
                    LadderTime t;
                    if (mTimeConfigs.TryGetValue(key, out t))
                    {
                        t.Set(time.time_beg, time.time_end);
                    }
                    else
                    {
                        mTimeConfigs.Add(key, new LadderTime(time.time_beg, time.time_end));
                    }
                }

                Inited = true;

                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(LadderTimeSystem.EvtConfigChanged);
            }
        }

        public LadderTime Get(MsgPb.LadderState m, MsgPb.LadderSubState s)
        {
            var key = Key(m, s);
            LadderTime t;
            mTimeConfigs.TryGetValue(key, out t);
            return t;
        }

        /// <summary>
        /// Main state in the upper 16 bits, sub state in the lower: main 2 and sub 5 give 131072 |
        /// 5 = 131077.
        /// </summary>
        public int Key(int m, int s)
        {
            int ret = 0;
            int m16 = m;
            int s16 = s;
            ret = (m16 << 16) | (s16);
            return ret;
        }

        public int Key(MsgPb.LadderState m, MsgPb.LadderSubState s)
        {
            return Key((int)m, (int)s);
        }
    }
}

/// <summary>
/// Unity component whose Start and Update do nothing.
/// </summary>
public class LadderDebug : UnityEngine.MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {

    }
}
