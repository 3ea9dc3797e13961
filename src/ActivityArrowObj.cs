/*
 * Holds the arrow activity's daily supply schedule and finds which supply window a moment falls
 * in. Build parses supply_arrow into a sorted list of hour-minute times. GetSupplyTimeInterval
 * then places a given time between two neighbouring supply times, wrapping across midnight at
 * either end, and returns that window as an ArrowSupplyTimeInterval whose IsContain can test other
 * times. Before Build runs, supplyTimes is null and the lookup returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivityArrowObj : CsvBase {
    public string supply_arrow; /// supply_arrow 箭补给时间点 “08:30%09:30%12:00%18:00%22:00”转成timestamp
    public int give_arrow_limit; /// give_arrow_limit 赠送箭上限/天
    public int receive_arrow_limit; /// receive_arrow_limit 受赠箭上限/天
    public int vip5_buyarrow_count; /// vip5_buyarrow_count vip5可购买箭数量
    public int original_arrow_count; /// original_arrow_count 初始获赠箭数量

    public List<ArrowSupplyTime> supplyTimes;

    public ActivityArrowObj() {
	}

    public ArrowSupplyTimeInterval GetSupplyTimeInterval(int _timestamp)
    {
        return GetSupplyTimeInterval(TimeUtils.GetTime(_timestamp));
    }

    /// <summary>
    /// Only the hour and minute of _dateTime are compared; seconds are dropped, so 08:30:45 counts
    /// as exactly 08:30. With times 08:30, 12:00 and 22:00: at 07:00 the window is yesterday 22:00
    /// to today 08:30, at 23:00 it is today 22:00 to tomorrow 08:30, and at 10:15 it is 08:30 to
    /// 12:00.
    /// </summary>
    public ArrowSupplyTimeInterval GetSupplyTimeInterval(DateTime _dateTime)
    {
        if (supplyTimes != null && supplyTimes.Count > 0)
        {
            DateTime min;
            DateTime max;
            ArrowSupplyTime arrowSupplyTime = new ArrowSupplyTime(_dateTime.Hour, _dateTime.Minute);
            // Before the first supply time today, the window started at the last supply time of
            // the previous day.
            if (arrowSupplyTime < supplyTimes[0])
            {
                min = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, supplyTimes[supplyTimes.Count - 1].hour, supplyTimes[supplyTimes.Count - 1].minute, 0) - new TimeSpan(1, 0, 0, 0);
                max = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, supplyTimes[0].hour, supplyTimes[0].minute, 0);
                return new ArrowSupplyTimeInterval(min, max);
            }
            else if (supplyTimes[supplyTimes.Count - 1] <= arrowSupplyTime)
            {
                min = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, supplyTimes[supplyTimes.Count - 1].hour, supplyTimes[supplyTimes.Count - 1].minute, 0);
                max = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, supplyTimes[0].hour, supplyTimes[0].minute, 0) + new TimeSpan(1, 0, 0, 0);
                return new ArrowSupplyTimeInterval(min, max);
            }

            // The two checks above leave a time at or after the first entry and before the last,
            // so some adjacent pair encloses it before i reaches the last index.
            for (int i = 0; i < supplyTimes.Count; i++)
            {
                if (supplyTimes[i] <= arrowSupplyTime && arrowSupplyTime < supplyTimes[i + 1])
                {
                    min = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, supplyTimes[i].hour, supplyTimes[i].minute, 0);
                    max = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, supplyTimes[i + 1].hour, supplyTimes[i + 1].minute, 0);
                    return new ArrowSupplyTimeInterval(min, max);
                }
            }
        }

        return null;
    }

    public override void Build()
    {
        supplyTimes = new List<ArrowSupplyTime>();
        // Entries are separated by '$', and only the part before the first '%' in each is used,
        // read as 'HH:mm'. A single entry such as '08:30' gives a 24-hour window from 08:30 to
        // 08:30 the next day.
        foreach (string str in supply_arrow.Split('$'))
        {
            string[] info = str.Split('%');
            string[] arrs = info[0].Split(':');
            int hour = int.Parse(arrs[0]);
            // Out-of-range values are clamped rather than rejected, so '25:70' becomes 23:59.
            hour = Mathf.Clamp(hour, 0, 23);
            int minute = int.Parse(arrs[1]);
            minute = Mathf.Clamp(minute, 0, 59);
            supplyTimes.Add(new ArrowSupplyTime(hour, minute));
        }
        // The lookup relies on ascending order, which Sort gets through CompareTo.
        supplyTimes.Sort();
    }

    public struct ArrowSupplyTime : IComparable {
        public int hour;
        public int minute;

        public ArrowSupplyTime(int _hour, int _minute) {
            hour = _hour;
            minute = _minute;
        }

        public int CompareTo(object obj) {
            ArrowSupplyTime other = (ArrowSupplyTime) obj;

            if (hour != other.hour)
                return hour <= other.hour ? -1 : 1;

            if (minute != other.minute)
                return minute <= other.minute ? -1 : 1;

            return 0;
        }

        public static bool operator <(ArrowSupplyTime a, ArrowSupplyTime b) {
            if (a.hour != b.hour)
                return a.hour < b.hour;

            if (a.minute != b.minute)
                return a.minute < b.minute;

            return false;
        }

        public static bool operator >(ArrowSupplyTime a, ArrowSupplyTime b) {
            if (a.hour != b.hour)
                return a.hour > b.hour;

            if (a.minute != b.minute)
                return a.minute > b.minute;

            return false;
        }

        /// <summary>
        /// Equal times compare true here and in &gt;=, but false in &lt; and &gt;, which the
        /// half-open window checks in GetSupplyTimeInterval depend on.
        /// </summary>
        public static bool operator <=(ArrowSupplyTime a, ArrowSupplyTime b) {
            if (a.hour != b.hour)
                return a.hour < b.hour;

            if (a.minute != b.minute)
                return a.minute < b.minute;

            return true;
        }

        public static bool operator >=(ArrowSupplyTime a, ArrowSupplyTime b) {
            if (a.hour != b.hour)
                return a.hour > b.hour;

            if (a.minute != b.minute)
                return a.minute > b.minute;

            return true;
        }

        /// <summary>
        /// Difference in seconds, negative when a is earlier. Example: 12:00 - 09:30 = 3*3600 -
        /// 30*60 = 9000.
        /// </summary>
        public static int operator -(ArrowSupplyTime a, ArrowSupplyTime b) {
            int value = (a.hour - b.hour) * 3600 + (a.minute - b.minute) * 60;
            return value;
        }
    }

    public class ArrowSupplyTimeInterval {
        public DateTime min;
        public DateTime max;

        public ArrowSupplyTimeInterval(DateTime _min, DateTime _max) {
            min = _min;
            max = _max;
        }

        public bool IsContain(int _timestamp) {
            return IsContain(TimeUtils.GetTime(_timestamp));
        }

        /// <summary>
        /// Half-open: min belongs to the window, and max starts the next one.
        /// </summary>
        public bool IsContain(DateTime _dateTime) {
            return min <= _dateTime && _dateTime < max;
        }
    }
}

public class ActivityArrowObj_c {
    public ActivityArrowObj_c() {}
    public static void Init( ActivityArrowObj _csv, BinaryReader _br ) {
        _csv.give_arrow_limit = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.original_arrow_count = _br.ReadInt32();
        _csv.receive_arrow_limit = _br.ReadInt32();
        _csv.vip5_buyarrow_count = _br.ReadInt32();
        _csv.supply_arrow = _br.ReadString();
        _csv.Fix();
    }
}
