/*
 * Decides whether a weekly recurring welfare window is open at the current server time and how
 * many seconds it has left, and adds two calendar helpers. WelfareTimeData holds a begin and an
 * end WHMTime and marks whether the window runs forward or wraps past Sunday night. WHMTime is a
 * week-relative day, hour and minute, with Monday as day 1 and Sunday as day 7. The remaining-time
 * method first calls the open check, then measures to the end with WHMTime subtraction, which
 * rejects a negative difference. Because WHMTime has minute resolution, it then trims the seconds
 * already spent in the current minute.
 */
using System;
using System.Globalization;
using game.common.timer;

namespace game.modules.operateActivity
{
    public static class OAWelfareTool
    {
        /// <summary>
        /// 检查特定时间福利是周日间否开启中
        /// </summary>
        /// <param name="welfareTimeData"></param>
        /// <returns></returns>
        public static bool CheckWorkDayWelfareIsOpening(WelfareTimeData welfareTimeData)
        {
            // A missing window counts as closed, and the remaining-time method follows the same
            // rule by returning 0.
            if (welfareTimeData == null)
            {
                return false;
            }
            DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());//当前游戏服务器时间
            // The int constructor turns Sunday's 0 into 7, so this value orders the same way as
            // one built from the DateTime directly.
            WHMTime lhmTime = new WHMTime((int)time.DayOfWeek, time.Hour, time.Minute); //当前Week-Hour-Minute时间 
            return welfareTimeData.isOpen(lhmTime);
        }
        /// <summary>
        /// 获取当前周日间福利剩余时间--秒
        /// </summary>
        /// <param name="welfareTimeData"></param>
        /// <returns></returns>
        public static int GetWorkDayWelfareRemainingTime(WelfareTimeData welfareTimeData)
        {
            if (welfareTimeData == null)
            {
                return 0;
            }
            DateTime time = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            WHMTime lhmTime1 = new WHMTime(time);
            // A closed window, including a null one, skips to the final return of 0.
            if (CheckWorkDayWelfareIsOpening(welfareTimeData))
            {
                if (welfareTimeData.isSequence)
                {
                    // isOpen has already shown that now is before end here, so the subtraction
                    // cannot throw. Example: for a window from Mon 10:00 to Mon 12:00 at Mon
                    // 11:30:20, this gives 30 minutes, and after the seconds are removed 1780
                    // seconds.
                    var tempTimeSpan = welfareTimeData.end - lhmTime1;
                    // WHMTime has no seconds, so the seconds already elapsed in the current minute
                    // are taken off; one second is 10,000,000 ticks.
                    var dt = tempTimeSpan.Subtract(new TimeSpan((long)time.Second * 10000000));
                    return (int)dt.TotalSeconds;
                }
                else
                {
                    //逆序
                    if (lhmTime1 >= welfareTimeData.begin)
                    {
                        //开始至周日晚12点阶段...
                        TimeSpan x = welfareTimeData.end - WHMTime.Min;
                        // A window that wraps past Sunday night is split into Sunday tail plus
                        // Monday head. Max is Sunday 23:59, so one minute is added to reach the
                        // end of the week.
                        TimeSpan y = WHMTime.Max - lhmTime1 + new TimeSpan(0, 1, 0);
                        // Example: begin Sat 20:00, end Mon 02:00, now Sun 23:00:00 gives 2h + 1h
                        // = 10800 seconds.
                        TimeSpan xy = x + y.Subtract(new TimeSpan((long)time.Second * 10000000));
                        return (int)xy.TotalSeconds;
                    }
                    else
                    {
                        //周日凌晨0点-结束..
                        if (lhmTime1 < welfareTimeData.end)
                        {
                            // Here now lies in the Monday-side head of a wrapping window. Example:
                            // begin Sat 20:00, end Mon 02:00, now Mon 01:30:15 gives 30 minutes
                            // minus 15 seconds, which is 1785 seconds.
                            TimeSpan xy = welfareTimeData.end - lhmTime1;
                            return (int)xy.Subtract(new TimeSpan((long)time.Second * 10000000)).TotalSeconds;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 返回dt是当年的第几周
        /// </summary>
        public static int GetWeekOfYear(System.DateTime dt)
        {
            GregorianCalendar gc = new GregorianCalendar();
            // With FirstFullWeek and Monday as the first day, week 1 starts on the year's first
            // Monday, and days before it get the last week number of the previous year.
            int weekOfYear = gc.GetWeekOfYear(dt, System.Globalization.CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday);
            return weekOfYear;
        }

        /// <summary>
        /// 获得给定时间[BeginDayOfWeek, BeginHour, BeginMinute]的时间戳
        /// </summary>
        /// <param name="nowTimestamp"></param>
        /// <param name="week"></param>
        /// <param name="hours"></param>
        /// <param name="minute"></param>
        /// <returns></returns>
        public static long GetSecond(long nowTimestamp, int week, int hours, int minute)
        {
            DateTime todayDateTime = TimeUtils.GetTime(nowTimestamp); //当前游戏服务器时间
            // The offset uses DateTime.DayOfWeek, where Sunday is 0, so week is read in that
            // convention and the target lands in the Sunday-to-Saturday week that holds
            // nowTimestamp.
            int params_dayofweek = week - (int)todayDateTime.DayOfWeek;
            // TimeSpan accepts mixed signs. Example: now Wed 10:15:30 with week 5, hours 8, minute
            // 0 gives 2 days, -2 h, -15 min, -30 s, which lands on Fri 08:00:00.
            TimeSpan beginTimeSpan = new TimeSpan(params_dayofweek, hours - todayDateTime.Hour, minute - todayDateTime.Minute, -todayDateTime.Second);
            var BeginDateTime = todayDateTime.Add(beginTimeSpan);
            // Ticks count 100-nanosecond steps from 0001-01-01, so dividing by 10,000,000 yields
            // whole seconds on that scale.
            return BeginDateTime.Ticks / 10000000;
        }
    }

    /// <summary>
    /// A week-relative time at minute resolution, ordered by the comparison operators from Monday
    /// 00:00 (Min) to Sunday 23:59 (Max).
    /// </summary>
    public class WHMTime
    {
        /// <summary>
        /// 最小时间
        /// </summary>
        public static WHMTime Min = new WHMTime(1, 0, 0);
        /// <summary>
        /// 最大时间
        /// </summary>
        public static WHMTime Max = new WHMTime(7, 23, 59);
        /// <summary>
        /// Default refers to the same object as Min.
        /// </summary>
        public static WHMTime Default = Min;

        public int DayOfWeek = 0;
        public int Hour = 0;
        public int Minute = 0;

        public WHMTime(int DayOfWeek, int Hour, int Minute)
        {
            #region
            // The parameter shadows the field, so this rewrites the argument: 0 (Sunday in
            // DateTime.DayOfWeek) becomes 7, and 7 passes through unchanged.
            DayOfWeek = DayOfWeek != 0 ? DayOfWeek : (int)System.DayOfWeek.Sunday + 7;
            if (DayOfWeek < 1 || DayOfWeek > 7)
            {
                throw new ArgumentOutOfRangeException("DayOfWeek", "Must be between 1 to 7.");
            }
            if (Hour < 0 || Hour > 23)
            {
                throw new ArgumentOutOfRangeException("Hour", "Must be between 0 to 23.");
            }
            if (Minute < 0 || Minute > 59)
            {
                throw new ArgumentOutOfRangeException("Minute", "Must be between 0 to 59.");
            }
            #endregion
            this.DayOfWeek = DayOfWeek;
            this.Hour = Hour;
            this.Minute = Minute;
        }

        public WHMTime(DateTime dateTime)
        {
            // This uses the same Sunday-to-7 mapping as the int constructor, but a DateTime always
            // has valid parts, so no range checks are made.
            DayOfWeek = dateTime.DayOfWeek != System.DayOfWeek.Sunday ? (int)dateTime.DayOfWeek : (int)System.DayOfWeek.Sunday + 7;
            Hour = dateTime.Hour;
            Minute = dateTime.Minute;
        }
        /// <summary>
        /// Ordering is lexicographic on day, then hour, then minute, and the four comparison
        /// operators differ only in their result for equal values.
        /// </summary>
        public static bool operator <(WHMTime a, WHMTime b)
        {
            if(a.DayOfWeek != b.DayOfWeek)
            {
                return a.DayOfWeek < b.DayOfWeek;
            }
            if(a.Hour != b.Hour)
            {
                return a.Hour < b.Hour;
            }
            if (a.Minute != b.Minute)
            {
                return a.Minute < b.Minute;
            }
            return false;
        }
        public static bool operator >(WHMTime a, WHMTime b)
        {
            if (a.DayOfWeek != b.DayOfWeek)
            {
                return a.DayOfWeek > b.DayOfWeek;
            }
            if (a.Hour != b.Hour)
            {
                return a.Hour > b.Hour;
            }
            if (a.Minute != b.Minute)
            {
                return a.Minute > b.Minute;
            }
            return false;
        }
        public static bool operator <=(WHMTime a, WHMTime b)
        {
            if (a.DayOfWeek != b.DayOfWeek)
            {
                return a.DayOfWeek < b.DayOfWeek;
            }
            if (a.Hour != b.Hour)
            {
                return a.Hour < b.Hour;
            }
            if (a.Minute != b.Minute)
            {
                return a.Minute < b.Minute;
            }
            return true;
        }
        public static bool operator >=(WHMTime a, WHMTime b)
        {
            if (a.DayOfWeek != b.DayOfWeek)
            {
                return a.DayOfWeek > b.DayOfWeek;
            }
            if (a.Hour != b.Hour)
            {
                return a.Hour > b.Hour;
            }
            if (a.Minute != b.Minute)
            {
                return a.Minute > b.Minute;
            }
            return true;
        }
        public static TimeSpan operator - (WHMTime a, WHMTime b)
        {
            if(a > b)
            {
                // TimeSpan normalises mixed-sign parts. Example: Tue 01:10 minus Mon 23:50 is 1
                // day, -22 h, -40 min, which is 1 h 20 min.
                return new TimeSpan(a.DayOfWeek - b.DayOfWeek, a.Hour - b.Hour, a.Minute - b.Minute, 0);
            }
            else if(a < b)
            {
                // The remaining-time method subtracts only after isOpen or an explicit comparison
                // has placed the left side at or after the right, or when Min or Max is the bound.
                throw new Exception("Does not support negative!");
            }
            return new TimeSpan(0);
        }
    }
    /// <summary>
    /// A weekly window that includes begin and excludes end.
    /// </summary>
    public class WelfareTimeData
    {
        /// <summary>
        /// 开启时间
        /// </summary>
        public WHMTime begin;
        /// <summary>
        /// 结束时间
        /// </summary>
        public WHMTime end;
        /// <summary>
        /// 是否正序
        /// </summary>
        public bool isSequence = false;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="beginWeek"></param>
        /// <param name="beginHours"></param>
        /// <param name="beginMinute"></param>
        /// <param name="endWeek"></param>
        /// <param name="endHours"></param>
        /// <param name="endMinute"></param>
        public WelfareTimeData( int beginWeek, int beginHours, int beginMinute, int endWeek, int endHours, int endMinute)
        {
            begin = new WHMTime(beginWeek, beginHours, beginMinute);
            end = new WHMTime(endWeek, endHours, endMinute);
            // Equal begin and end give a forward window that isOpen never reports as open. An end
            // before begin marks a window that wraps from Sunday night into Monday.
            isSequence = end >= begin;
        }
        /// <summary>
        /// 判断是否到开启时间
        /// </summary>
        /// <param name="nowTime"></param>
        /// <returns></returns>
        public bool isOpen( WHMTime nowTime )
        {
            // A wrapping window such as Sat 20:00 to Mon 02:00 is open from begin to the end of
            // Sunday, or from Monday 00:00 up to end, hence the OR.
            if( isSequence )
            {
                //正序
                return nowTime >= begin && nowTime < end;
            }
            else
            {
                //逆序
                return nowTime >= begin || nowTime < end;
            }
        }
    }
}
