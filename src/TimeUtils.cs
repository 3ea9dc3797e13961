/*
 * Converts between Unix-second timestamps and local DateTime values, and formats dates and
 * durations as strings. Most formatters call GetTime first. They then either format the DateTime
 * directly or pass its fields to TextCsv.Load with a text key. Duration helpers split seconds with
 * the unit constants, which count a month as 30 days and a year as 360.
 */
using System;
using UnityEngine;

//时间类公共函数
public static class TimeUtils
{
  public const int OneMinute = 60;
  public const int OneHour = 3600;
  public const int OneDay = 24 * 3600;
  public const int OneMonth = 30 * 24 * 3600;
  public const int OneYear = 30 * 24 * 3600 * 12;

  /// <summary>
  /// 拿到指定值的时间转化为秒
  /// </summary>
  /// <param name="seconds"></param>
  /// <param name="minutes"></param>
  /// <param name="hours"></param>
  /// <param name="days"></param>
  /// <param name="mouths"></param>
  /// <param name="years"></param>
  /// <returns></returns>
  public static long GetSecondsWithTime(
      int seconds,
      int minutes = 0,
      int hours = 0,
      int days = 0,
      int mouths = 0,
      int years = 0)
  {
    // Every operand is int, so the sum is computed in int and widened to long only on return; for
    // example (30, 2, 1) gives 30 + 120 + 3600 = 3750.
    return seconds
        + (minutes * OneMinute)
        + (hours * OneHour)
        + (days * OneDay)
        + (mouths * OneMonth)
        + (years * OneYear);
  }

  /// <summary>
  /// 1970 年 1 月 1 日的时间
  /// </summary>
  /// <param name="time"></param>
  /// <returns></returns>
  public static string GetTimeWithCommonUse_1(this long time)
  {
    return GetTime(time).ToString("yyyy/MM/dd　HH:mm:ss");
  }

  /// <summary>
  /// 拿到当天00的时刻时间点
  /// </summary>
  /// <param name="time"></param>
  /// <returns></returns>
  public static long GetDateZeroHour(long time)
  {
    // Shifts by a fixed 8 hours, truncates to whole days and shifts back, giving the day start at
    // UTC+8 whatever the device zone; e.g. 100000 gives 128800 / 86400 = 1, so 86400 - 28800 =
    // 57600.
    return ((time + 8 * OneHour) / OneDay) * OneDay - 8 * OneHour;
  }

  /// <summary>
  /// 1970 年 1 月 1 日的时间
  /// </summary>
  /// <param name="time"></param>
  /// <returns></returns>
  public static string GetTimeWithCommonUse_2(long time)
  {
    DateTime t = GetTime(time);
    return TextCsv.Load("UI_time_public5", t.Year, t.Month, t.Day);
  }

  public static string GetTimeWithCommonUse_3(this long time)
  {
    DateTime t = GetTime(time);
    return TextCsv.Load("UI_time_public6", t.Month, t.Day);
  }

  public static string GetTimeWithCommonUse_4(long time)
  {
    DateTime t = GetTime(time);
    return TextCsv.Load("UI_time_public7", t.Month, t.Day, t.Hour);
  }

  public static string GetTimeWithCommonUse_5(this long time)
  {
    DateTime t = GetTime(time);
    return TextCsv.Load("UI_time_public8", t.Year, t.Month, t.Day, t.Hour, t.Minute);
  }

  public static string GetTimeWithCommonUse_5(this int time)
  {
    return GetTimeWithCommonUse_5((long)time);
  }

  public static string GetTimeWithCommonUse_6(long time)
  {
    DateTime t = GetTime(time);
    return TextCsv.Load("UI_time_public9", t.Month, t.Day, t.Hour);
  }

  public static string GetTimeWithCommonUse_7(long time)
  {
    return GetTimeWithCommonUse("UI_time_public10", time);
  }

  public static string GetTimeWithCommonUse(string textID, long time)
  {
    DateTime t = GetTime(time);
    // The loaded text itself is the DateTime format string.
    return t.ToString(TextCsv.Load(textID));
  }

  /// <summary>
  /// 秒数转化为x天00:00:00
  /// </summary>
  /// <returns>The second time.</returns>
  /// <param name="time">Time.</param>
  public static string SecondsToDHHMMSS(long time)
  {
    // Days are unpadded and the rest are two digits; 90061 gives 1 day, then 3661 as 01:01:01.
    return string.Format("{0}天{1:D2}:{2:D2}:{3:D2}", time / OneDay, time % OneDay / OneHour, time % OneDay % OneHour / OneMinute, time % OneDay % OneHour % OneMinute);
  }

  public static string SecondsToHHMMSS(long time)
  {
    // Hours are not wrapped at a day, so 90061 gives 25:01:01.
    return string.Format("{0:D2}:{1:D2}:{2:D2}", time / OneHour, time % OneHour / OneMinute, time % OneHour % OneMinute);
  }

  public static string SecondsToMMSS(long time)
  {
    return string.Format("{0:D2}:{1:D2}", time / OneMinute, time % OneMinute);
  }

  /// <summary>
  /// Leading units smaller than the value are left out: 59 gives 59, 125 gives 02:05, 3725 gives
  /// 01:02:05.
  /// </summary>
  public static string GetCustomTimeString(long time)
  {
    string timeString = string.Empty;
    if (time >= OneHour)
    {
      timeString = string.Format("{0:D2}:", time / OneHour);
      time %= OneHour;
    }
    if (time >= OneMinute)
    {
      timeString += string.Format("{0:D2}:", time / OneMinute);
      time %= OneMinute;
    }
    timeString += string.Format("{0:D2}", time);
    return timeString;
  }

  //时间戳换时间
  public static DateTime GetTime(this long time)
  {
    // The epoch is converted from UTC to local time, then the seconds are added, so the result is
    // a local wall-clock DateTime.
    return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))
          .AddSeconds(time);
  }

  //时间换成时间戳
  public static long ConvertDateTimeInt(DateTime time)
  {
    DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
    // Inverse of GetTime; the cast drops fractional seconds.
    return (long)((time - d).TotalSeconds);
  }

  public static string GetLastLoginTime(int value)
  {
    string result = string.Empty;
    float temp = 0f;

    // Each band floors the seconds to its unit and passes that count to its key; under a minute
    // passes 1, and 30 days or more uses another key with 1, e.g. 7200 passes 2 in the hour band.
    if (value < 60)
    {
      result = TextCsv.Load("UI_time_public1", 1);
      return result;
    }

    if (value < 3600)
    {
      temp = Mathf.Floor(1.0f * value / 60);
      result = TextCsv.Load("UI_time_public1", temp);
      return result;
    }

    if (value < 86400)
    {
      temp = Mathf.Floor(1.0f * value / 3600);
      result = TextCsv.Load("UI_time_public2", temp);
      return result;
    }

    if (value < 86400 * 30)
    {
      temp = Mathf.Floor(1.0f * value / (86400));
      result = TextCsv.Load("UI_time_public3", temp);
      return result;
    }

    result = TextCsv.Load("UI_time_public4", 1);
    return result;
  }
}
