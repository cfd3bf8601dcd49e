using System;
using UnityEngine;
using proto.new_message;

/// <summary>
/// Converts server timestamps, given as whole seconds since 1970-01-01, into DateTime values and
/// formatted spans.
/// </summary>
public class DateTimeUtil
{
    /// <summary>
    /// The epoch is converted to local time the same way as in GetCurrentLocalTimeZoneTime, so the
    /// offset cancels in NowtoUTP.
    /// </summary>
    protected static readonly DateTime unixTPStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

    /// <summary>
    /// 静态的表示服务器时间的长整形，不含7位以下的数字
    /// </summary>
    private static ulong mServerTime;

    //按秒计数
    public static float ServerTimeTick = 0f;

    /// <summary>
    /// DateTime ticks in one second; the frame deltas GameMgr hands to IUpdate are in ticks.
    /// </summary>
    public const long ONE_SECOND_TICKS = TimeSpan.TicksPerSecond;

    /// <summary>
    /// 将C#中的Tick时间转成标准时间格式 Javascript
    /// </summary>
    /// <param name="timeStamp">服务器返回Tick</param>
    /// <returns></returns>
    public static DateTime GetTime(string timeStamp)
    {
        DateTime dtDateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//获取1970-1-1的时间
        // Appending seven zeros multiplies seconds by 10,000,000, the number of 100 ns ticks per
        // second. For example, "60" becomes 600000000 ticks, one minute. long.Parse throws on
        // non-numeric text.
        long lTime = long.Parse(timeStamp + "0000000");//1秒时间=10000000
        TimeSpan toNow = new TimeSpan(lTime);  //服务器UTC 1970年1月1日0点 加 N个间隔秒
        dtDateTime = dtDateTime.Add(toNow);   //得出 服务器时间 年月日 时分秒
        // If the result falls in daylight saving time for the device's zone, one extra hour is
        // added.
        bool flag = TimeZone.CurrentTimeZone.IsDaylightSavingTime(dtDateTime); //判断这个时间是否是当前时区的 夏令时
        if (flag)
        {
            long lTime1 = 10000000L * 3600;//1秒时间=10000000  1小时时间 = 秒 * 小时 == 3600 * 1000=3600000  3600000*10000==36000000000
            TimeSpan toNow1 = new TimeSpan(lTime1);
            dtDateTime = dtDateTime.Add(toNow1);  //当前时间上多加1小时 实现效果 现在夏令时 显示 1小时之后 的时间
            return dtDateTime;
        }
        else
        {

            return dtDateTime;
        }
    }

    /// <summary>
    /// 将C#中的Tick时间转成标准时间格式 LUA
    /// </summary>
    /// <param name="timeStamp">服务器返回Tick</param>
    /// <returns></returns>
    public static DateTime GetServerTime(string timeStamp)
    {
        // No ToLocalTime here, so the result stays UTC-based, the same as GetCurrentServerUTCTime,
        // and the two can be subtracted.
        DateTime dtDateTime = new DateTime(1970, 1, 1);
        long lTime = long.Parse(timeStamp + "0000000");//1秒时间=10000000
        TimeSpan toNow = new TimeSpan(lTime);
        return dtDateTime.Add(toNow);
    }

    public static DateTime GetCurrentServerUTCTime()
    {
        DateTime dt = DateTime.MinValue;

        //获取从服务器获得的时间
        ulong serTime = DateTimeUtil.ServerTime;

        DateTime UTCStartTime = new DateTime(1970, 1, 1);
        dt = UTCStartTime.AddSeconds(serTime);

        return dt;
    }

    //当前时区夏令时
    public static DateTime GetCurrentLocalTimeZoneTimeIsDaylightSavingTime()
    {

        // Same daylight-saving hour shift as GetTime, applied to the current server time.
        DateTime dt = GetCurrentLocalTimeZoneTime();   //获得从服务器获得的时间
        bool flag = TimeZone.CurrentTimeZone.IsDaylightSavingTime(dt);  //本地时区是否处于夏令时

        if (flag)
        {
            Log.W("是夏令时");
            long lTime1 = 10000000L * 3600;//1秒时间=10000000
            TimeSpan toNow1 = new TimeSpan(lTime1);
            dt = dt.Add(toNow1);  // 当前时间上多加1小时
            Log.W("本地时区夏令时 GetTime:{0}", dt.ToString());
            return dt;
        }
        else
        {
            Log.W("不是夏令时");
            return dt;
        }
    }

    /// <summary>
    /// 现在时间 to UTC时间转换代码 以时间戳总秒数表示 
    /// 发活动领取的时候要用到在GM那里验证也是生效的  目前用的是本地时间
    /// </summary>
    /// <returns></returns>
    public static long NowtoUTP()
    {
        // Rounded to whole seconds. Both operands carry the same local offset, so the result is
        // plain epoch seconds.
        return (long)Math.Round((GetCurrentLocalTimeZoneTime() - unixTPStart).TotalSeconds);
    }


    /// <summary>
    /// 获得现在的时间 和 参数时间 值的差
    /// </summary>
    /// <param name="start"> ToString 之后的值</param>
    /// <returns>返回时间差</returns>
    public static string GetTimeSpan(long start)
    {
        DateTime dtStart = DateTimeUtil.GetServerTime(start.ToString());
        TimeSpan ts = DateTimeUtil.GetCurrentServerUTCTime().Subtract(dtStart);
        // Hours are not capped at 24: a 26.5 h span shows as "26:30:00". Minutes and seconds are
        // zero-padded to two digits.
        int hour = Mathf.FloorToInt((float)ts.TotalHours);
        int minute = ts.Minutes;
        int second = ts.Seconds;
        return string.Format("{0}:{1}:{2}", hour, minute.ToString().PadLeft(2, '0'), second.ToString().PadLeft(2, '0'));
    }


    public static string GetTimeSpan(long start, long end)
    {
        DateTime dtStart = DateTimeUtil.GetServerTime(start.ToString());
        TimeSpan ts = DateTimeUtil.GetServerTime(end.ToString()).Subtract(dtStart);
        int hour = Mathf.FloorToInt((float)ts.TotalHours);
        int minute = ts.Minutes;
        int second = ts.Seconds;
        return string.Format("{0}:{1}:{2}", hour, minute.ToString().PadLeft(2, '0'), second.ToString().PadLeft(2, '0'));
    }


    /// <summary>
    /// 获得现在的时间 和 参数时间 值的差 值为秒
    /// </summary>
    /// <param name="start"> ToString 之后的值</param>
    /// <returns>返回时间差</returns>
    public static long GetTimeSpanSeconds(long start)
    {
        DateTime dtStart = DateTimeUtil.GetServerTime(start.ToString());

        TimeSpan ts = DateTimeUtil.GetCurrentServerUTCTime().Subtract(dtStart);

        // Floored to whole seconds, so 90.7 s gives 90.
        return Mathf.FloorToInt((float)ts.TotalSeconds);
    }


    /// <summary>
    /// 获得现在的时间 和 参数时间 值的差 值为秒
    /// </summary>
    /// <param name="start">开始时间 ToString 之后的值</param>
    /// <param name="end">开始时间 ToString 之后的值</param>
    /// <returns>返回时间差</returns>
    public static long GetTimeSpanSeconds(long start, long end)
    {
        DateTime dtStart = DateTimeUtil.GetServerTime(start.ToString());
        TimeSpan ts = DateTimeUtil.GetServerTime(end.ToString()).Subtract(dtStart);
        return Mathf.FloorToInt((float)ts.TotalSeconds);
    }

    /// <para>Desc: 获取当前本地时区的时间? </para>
    /// <returns>当前本地时区的时间</returns>
    public static DateTime GetCurrentLocalTimeZoneTime()
    {
        ulong serTime = DateTimeUtil.ServerTime;
        DateTime dt = DateTime.MinValue;

        DateTime UTCStartTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        dt = UTCStartTime.AddSeconds(serTime);
        return dt;

    }

    /// <summary>
    /// 获得从服务器获得的时间
    /// </summary>
    public static ulong ServerTime
    {
        // Extrapolates from the last heartbeat: the received value plus whole seconds elapsed on
        // Time.time since then. For example, 1000 received, then 2.9 s later, gives 1002.
        get { return mServerTime + (ulong)( Time.time - ServerTimeTick); }
        private set { mServerTime = value; }
    }

    /// <summary>
    /// The server value and ServerTimeTick must be set together, so that extrapolation restarts
    /// from the new heartbeat.
    /// </summary>
    public static void ParseTime(s2c_heartbeat_response resp)
    {
        ServerTime = resp.server_time;
        ServerTimeTick = Time.time ;
        Log.V("net", "s2c_heartbeat_response2() ServerTime={0}", ServerTime);
    }
}
