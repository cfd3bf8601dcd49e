/*
 * Sends tagged, leveled log messages to the Unity console. The short wrappers set a level, and D,
 * W and E also use the "default" tag, before calling Tag. Tag decides whether to print by asking
 * TagFilterProxy or, when none is set, by comparing the level's number with DebugLevel. It then
 * formats the message and wraps it in a colored, timestamped rich-text line.
 */
using System;
using UnityEngine;


/// <summary>
/// 日志输出
/// </summary>
public static class Log {
    /// <summary>
    /// 调试过滤器代理
    /// </summary>
    public static Func<string, TagLogLevel, bool> TagFilterProxy;

    /// <summary>
    /// 调试的级别
    /// </summary>
	private static int _debugLevel = 2;

    /// <summary>
    /// The setter reports each new value with Debug.Log directly, so that notice is printed
    /// whatever the filter or level.
    /// </summary>
    public static int DebugLevel {
        get { return _debugLevel; }
        set {
            _debugLevel = value;
            Debug.Log("Log.DebugLevel=" + value);
        }
    }

    /// <summary>
    /// 默认日志记录类型
    /// </summary>
    private const string DefTag = "default";

    #region 普通日志
    /// <summary>
    /// 日志信息
    /// </summary>
    public static void I(string tag, string format, params object[] args) {
        Tag(tag, TagLogLevel.Info, format, args);
    }

    /// <summary>
    /// 日志信息
    /// </summary>
    public static void V(string tag, string format, params object[] args) {
        Tag(tag, TagLogLevel.Verbose, format, args);
    }

    /// <summary>
    /// debug
    /// </summary>
    public static void D(string format, params object[] args) {
        DTag(DefTag, format, args);
    }

    /// <summary>
    /// debug带标签
    /// </summary>
    /// <param name="tag">分类</param>
    public static void DTag(string tag, string format, params object[] args) {
        Tag(tag, TagLogLevel.Debug, format, args);
    }

    /// <summary>
    /// warn
    /// </summary>
    public static void W(string format, params object[] args) {
        WTag(DefTag, format, args);
    }

    /// <summary>
    /// warn带标签
    /// </summary>
    /// <param name="tag">分类</param>
    public static void WTag(string tag, string format, params object[] args) {
        Tag(tag, TagLogLevel.Warn, format, args);
    }

    /// <summary>
    /// error带标签
    /// </summary>
    public static void ETag(string tag, string format, params object[] args) {
        Tag(tag, TagLogLevel.Error, format, args);
    }

    /// <summary>
    /// error
    /// </summary>
    public static void E(string format, params object[] args) {
        ETag(DefTag, format, args);
    }
    #endregion

    /// <summary>
    /// 按标签输出
    /// </summary>
    public static void Tag(string tag, TagLogLevel level, string format, params object[] args) {
        // When a filter is assigned it alone decides, and DebugLevel is ignored; returning false
        // drops the message.
        if (TagFilterProxy != null) {
            if (TagFilterProxy(tag, level) == false)
                return;
        } else {
            // A level prints only if its number is above DebugLevel. With the default 2, Verbose
            // (1) and Debug (2) are dropped, while Info (3) and higher print.
            if ((int)level <= DebugLevel)
                return;
        }

        var msg = format;
        // If the placeholders don't match args, string.Format throws, and the raw format string is
        // logged unchanged.
        try {
            msg = string.Format(format, args);
        } catch (Exception) {

        }

        Action<object> printFunc = null;
        var color = "gray";
        string contentFormat = "<color={0}>[{1}] [{2}] [{3}] {4}</color>";

        // A level value outside these cases leaves printFunc null, so nothing is printed.
        switch (level) {
            case TagLogLevel.Verbose:
            case TagLogLevel.Debug:
            case TagLogLevel.Info:
                color = "gray";
                printFunc = Debug.Log;
                break;
            case TagLogLevel.Warn:
                color = "yellow";
                printFunc = Debug.LogWarning;
                break;
            case TagLogLevel.Error:
            case TagLogLevel.Exception:
                printFunc = Debug.LogError;
                color = "#ff2200ff";
                break;
        }

        // The timestamp is month-day hours:minutes:seconds.milliseconds, and the level appears by
        // its enum name.
        var logStr = string.Format(contentFormat, color, DateTime.Now.ToString("M-d HH:mm:ss.fff"), tag, level, msg);

        if (printFunc != null) printFunc(logStr);
    }
}

public enum TagLogLevel {
    /// <summary>
    /// Numbering starts at 1 and each later member is one higher, so these values are what Tag
    /// compares with DebugLevel.
    /// </summary>
    Verbose = 1,
    Debug,
    Info,
    Warn,
    Error,
    Exception
}
