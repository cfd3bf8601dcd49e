/*
 * Reads device and package details as JSON from a Java agent class and drives a Java download
 * task, both reached through Unity's Android bridge. The static constructor creates both handles
 * once, and only if MelraNex is enabled at that moment. After that, each method checks Enable and
 * a non-null handle, and either returns "{}" or does nothing when a check fails.
 */
using UnityEngine;

public class GalveniaCoreAgent
{

    static string Agent_JAVA_CLASS = "com.galvenia.core.Agent";
    static string UNITY_CLASS = "com.unity3d.player.UnityPlayer";
    static string Download_JAVA_CLASS = "com.galvenia.core.DownloadTask";
    static AndroidJavaObject agent;
    static AndroidJavaObject download;

    static GalveniaCoreAgent()
    {
        if (!MelraNex.Instance.Enable)
        {
            return;
        }

        // A class object is enough here because agent is only used for CallStatic.
        agent = new AndroidJavaClass(Agent_JAVA_CLASS);
        
        // Runs the Java class's no-argument constructor; Init and Download call instance methods
        // on this one object.
        download = new AndroidJavaObject(Download_JAVA_CLASS);
    }

    /// <summary>
    /// 设备信息
    /// </summary>
    /// <returns>json</returns>
    public static string GetDeviceInfo()
    {
        // Returned unchanged when the SDK is disabled or when agent is null.
        string data = "{}";

        if(!MelraNex.Instance.Enable)
        {
            return data;
        }

        if (null != agent)
        {
            data = agent.CallStatic<string>("getDeviceJson");
        }

        return data;
    }

    /// <summary>
    /// 包信息
    /// </summary>
    /// <returns>json</returns>
    public static string GetPackageInfo()
    {
        string data = "{}";

        if(!MelraNex.Instance.Enable)
        {
            return data;
        }

        if (null != agent)
        {
            data = agent.CallStatic<string>("getPackageJson");
        }
        return data;
    }

    /// <summary>
    /// 初始化配置
    /// </summary>
    /// <param name="json"></param>
    public static void Init(string json)
    {
        if(!MelraNex.Instance.Enable)
        {
            return ;
        }

        if (null != download)
        {
            download.Call("initConfig", json);
        }
    }

    /// <summary>
    /// 下载
    /// </summary>
    /// <param name="url"></param>
    /// <param name="dir"></param>
    /// <param name="file"></param>
    public static void Download(string url, string dir, string file)
    {
        if(!MelraNex.Instance.Enable)
        {
            return;
        }

        if (null != download)
        {
            download.Call<string>("download", url, dir, file);
        }
    }

}
