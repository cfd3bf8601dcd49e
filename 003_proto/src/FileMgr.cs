/*
 * Builds platform paths and appends text to log files under the writable folder. WriteToLogFile
 * keeps one open StreamWriter per file name in a static dictionary and reuses it on later calls.
 * It rolls a file over once it grows past the size limit. Dispose flushes and closes every cached
 * writer. Init presets the folder, and WriteToLogFile fills it in lazily if Init was not called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;


public class FileMgr
{
    /// <summary>
    /// 52428800 = 50 × 1024 × 1024 bytes; a writer whose stream has grown past this is rotated
    /// before the next write.
    /// </summary>
    private const int LogFileMaxSize = 52428800;//50M

    /// <summary>
    /// One builder reused by every call to assemble the log path, emptied at the start of each
    /// call.
    /// </summary>
    private static readonly StringBuilder LogStr = new StringBuilder(string.Empty, 225);
    private static string _documentPath = string.Empty;
    private static readonly Dictionary<string, StreamWriter> Writers = new Dictionary<string, StreamWriter>();

    public static string GetBuiltInPath()
    {
        string path = null;
        path = Application.dataPath + "!/assets/";

        return path;
    }


    public static string GetBuiltInWWWPath()
    {
        string path = "file://" + GetBuiltInPath();
        path = "jar:" + path;

        return path;
    }

    public static string GetWritableWWWPath()
    {
        return "file://" + GetWritablePath();
    }

    public static string GetWritablePath()
    {
        string path = null;
        // The "//" suffix carries into every derived path; for example, GetLogFileName returns
        // persistentDataPath + "//Log/all.log".
        path = Application.persistentDataPath + "//";
        
        return path;
    }

    public static bool Exists(string filePath)
    {
        return File.Exists(filePath);
    }


    public static void Init()
    {
        _documentPath = GetWritablePath();
    }

    public static string GetLogFileName()
    {
        return GetWritablePath() + "Log/all.log";
    }

    public static void Dispose()
    {
        // A failure on one writer is reported and the loop moves on; the dictionary is cleared
        // only after the loop, since it cannot change during enumeration.
        foreach (var key in Writers.Keys)
        {
            Log.D("清理writer:{0}", key);
            try
            {
                Writers[key].Flush();
                Writers[key].Close();
                Writers[key].Dispose();
            }
            catch (Exception ex)
            {
                GalveniaSDK.ReportException(ex, "FileMgr.Dispose " + ex.Message);
            }
        }
        Writers.Clear();
    }

    public static bool WriteToLogFile(string file, string content)
    {
        if (string.IsNullOrEmpty(_documentPath))
        {
            _documentPath = GetWritablePath();
        }

        LogStr.Remove(0, LogStr.Length);
        LogStr.Append(_documentPath);
        LogStr.Append("Log");
        // Directory creation runs outside the try, so its failures propagate instead of returning
        // false.
        if (!Directory.Exists(LogStr.ToString()))
        {
            Directory.CreateDirectory(LogStr.ToString());
        }
        // For file "outLog" the path ends in "Log/outLog.log".
        LogStr.Append("/" + file + ".log");

        bool flag = true;
        try
        {
            StreamWriter sw = null;

            if (Writers.ContainsKey(file))
            {
                sw = Writers[file];
            }
            else
            {
                var fileInfo = new FileInfo(LogStr.ToString());
                if (!fileInfo.Exists)
                {
                    var dir = Path.GetDirectoryName(LogStr.ToString());
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    sw = fileInfo.CreateText();
                }
                else
                {
                    sw = fileInfo.AppendText();
                }
                Writers.Add(file, sw);
            }

            // Rollover: the full file is renamed to its path + "." + the current ticks
            // (outLog.log.<ticks>), and a fresh file's writer replaces the cached one.
            if (sw.BaseStream.Length > LogFileMaxSize)
            {
                sw.Flush();
                sw.Close();
                sw.Dispose();
                File.Move(LogStr.ToString(), LogStr + "." + DateTime.Now.Ticks);
                var fileInfo = new FileInfo(LogStr.ToString());
                sw = fileInfo.CreateText();
                Writers[file] = sw;
            }

            sw.Write(content);
            // Flushed on every write, so the file stays current even if Dispose never runs.
            sw.Flush();
        }
        catch (Exception ex)
        {
            // Any failure is reported and makes the result false.
            string errMsg = ex.Message;
            flag = false;
            GalveniaSDK.ReportException(ex, "WriteToLogFile " + errMsg);
        }
        return flag;
    }

    public static bool WriteToLogFile(string fileContent)
    {
        return WriteToLogFile("outLog", fileContent);
    }
}
