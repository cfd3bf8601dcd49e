/*
 * Hooks Unity's log callback when enabled and copies every log message to the "all" log file
 * through FileMgr. HandleLog strips the listed color tags and adds the stack trace for errors and
 * exceptions. It also keeps exception texts in infoall.
 */
using UnityEngine;
using System.Text;
using System.Collections;

public class FPSDisplay : MonoBehaviour
{
    ArrayList infoall = null;
    public GUISkin skin;
    private readonly string[] _repl = new string[] { "</color>", "<color=gray>", "<color=yellow>", "<color=381600ff>", "<color=#381600ff>", "<color=#ff2200ff>", "<color=red>", "<color=green>" };
    private readonly StringBuilder _sb = new StringBuilder();

    private string GetTag(string msg)
    {
        string tag = "sys";
        // Skips the first bracketed part, so the tag is the text inside the second pair of
        // brackets: "[12:00][net] hi" yields "net". A missing bracket or an empty pair gives
        // "sys".
        int start = msg.IndexOf(']');
        if (start == -1) return tag;
        start = msg.IndexOf('[', start);
        if (start == -1) return tag;
        int end = msg.IndexOf(']', start);
        if (end == -1) return tag;
        //start与end之间（即[字符与]字符之间）的内容是我们认为的分类
        int length = end - start - 1;
        if (length < 1) return tag;
        tag = msg.Substring(start + 1, length);
        return tag;
    }

    private string ProcessMsg(string msg)
    {
        for (int i = 0, n = _repl.Length; i < n; i++)
        {
            msg = msg.Replace(_repl[i], string.Empty);
        }
        return msg;
    }

    /// <summary>
    /// 处理日志回调函数
    /// </summary>
    /// <param name="type"></param>
    private void HandleLog(string logString, string stackTrace, LogType type)
    {
        logString = ProcessMsg(logString);

        // The builder is shared across calls, so it is emptied before each message.
        _sb.Remove(0, _sb.Length);
        _sb.AppendLine(logString);
        string logstr;
        if (type == LogType.Error || type == LogType.Exception)
        {
            _sb.AppendLine(stackTrace);
            logstr = _sb.ToString();
            if (type == LogType.Exception)
            {
                infoall.Add(logstr);
            }
        }
        else
        {
            logstr = _sb.ToString();
        }

        FileMgr.WriteToLogFile("all", logstr);
    }


    void OnEnable()
    {
        // A new list is made on each enable, which drops the exceptions collected before.
        infoall = new ArrayList();

        Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
        Log.I("login", "StartActivity");
    }
}
