/*
 * Runs a hot update of resource files at startup. Start reads a local version list of key,value
 * lines, taking the writable copy if it exists and the built-in one otherwise, then fetches the
 * server list, compares the VERSION entries and per-file values, and queues every file that is new
 * or differs. Update then downloads the queue one file at a time into the writable resource path,
 * retrying failures after a delay, while timers kept in DateTime ticks give up on timeouts.
 * Outcome and progress reach the game through hotUpdateResult and HotUpdateLoading events, and the
 * coroutines, Update and callbacks share the flags and timers below, with a tick of 0 meaning a
 * timer is not running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class VersionMgr : MonoBehaviour
{
    public static readonly bool IsForeign = true;

    public static readonly string VERSION = "V5.2";

    public static readonly int ASSETS_VERSION = 52023;

    /// <summary>
    /// Name of the version list, looked up both in the local paths and beside SERVER_RES_URL.
    /// </summary>
    public static readonly string VERSION_FILE = "version.txt";

    //下载 服务端版本文件 重试次数
    private const int ServerVersion_DownloadTimes = 10;

    //下载 非 服务端版本 文件 重试次数
    private const int RepeatAllTimes = 10;

    //重试间隔
    private const int RepeatDownload_delTime = 5;

    //下载超时时间
    public const int Download_OverTime = 2;

    /// <summary>
    /// Set only by the first Awake and cleared in OnDestroy; Instance returns it.
    /// </summary>
    private static VersionMgr m_Instance;
    public delegate void HandleFinishDownload(WWW www);
    /// <summary>
    /// Name of the file currently being fetched; DownLoad and OnDownloadError read it after the
    /// request ends, so only one file download may be in flight at a time.
    /// </summary>
    private string downFileName = string.Empty;
    /// <summary>
    /// Retries left for the server version list; CheckDownloadServerVersionTimeOut counts it down
    /// and nothing restores it.
    /// </summary>
    private int serverVersionDownloadTimes = ServerVersion_DownloadTimes;
    /// <summary>
    /// Retries left for queued files; it is reset to RepeatAllTimes after each successful download
    /// and when it runs out.
    /// </summary>
    private int repeatDownloadTimes = RepeatAllTimes;
    /// <summary>
    /// Restored to 1 only when a timed-out download is treated as failed.
    /// </summary>
    private int downloadContinue     = 1;//下载超时后还允许最多几次继续下载，解决大文件进度已经超过一半还没有下载完成的问题

    private Dictionary<string, string> LocalResVersion; //本地资源版本文件

    private Dictionary<string, string> ServerResVersion; //服务器资源版本文件    

    /// <summary>
    /// Filled by CompareVersion and consumed from the front by Update; a failed file is pushed back
    /// to the front.
    /// </summary>
    private List<string> NeedDownFiles; //需要更新的文件列表

    /// <summary>
    /// True when CompareVersion queued at least one file; gates the rewrite of the local version
    /// file.
    /// </summary>
    private bool NeedUpdateLocalVersionFile = false; //是否需要更新本地的本地版本

    /// <summary>
    /// True while a queued file's request is in flight; Update starts the next file only when this
    /// is false.
    /// </summary>
    private bool isDownloadFile = false;

    /// <summary>
    /// Ensures the completion branch in Update runs only once.
    /// </summary>
    private bool isDispatchEvent = false;

    public bool updateFileSucceed = false;//更新资源是否成功，成功才会发送登录

    /// <summary>
    /// Set by DownLoad or by the timeout check in Update; while true, Update calls OnDownloadError
    /// instead of starting downloads.
    /// </summary>
    private bool downloadError;

    public bool wait = false;

    //false 服务器与客户端版本不一致,需要手动更新Apk
    public bool Version_Check_Succeed = true;

    /// <summary>
    /// Set once the server list has been compared; until then Update stops after the server-version
    /// checks.
    /// </summary>
    private bool    startDownload               = false;
    /// <summary>
    /// Tick recorded in Start; CheckDownloadServerVersionTimeOut measures the total time allowed
    /// for the whole hot update from it.
    /// </summary>
    private long    startUpdateFileTime         = 0;
    /// <summary>
    /// Set when the server list request failed, so the timeout check waits RepeatDownload_delTime
    /// seconds and then requests it again.
    /// </summary>
    private bool    isNeedRedownloadserverVersion = false;
    private long    downloadserverVersionStartTime = 0;
    private long    repeatdownloadserverVersionStartTime = 0;  
    /// <summary>
    /// Tick of the last file failure; OnDownloadError waits from it before retrying, and 0 stops
    /// that wait.
    /// </summary>
    private long    repeatDownloaddelTime = 0;
    private long    downloadStartTime = 0; //下载计时开始时间
    /// <summary>
    /// Last WWW started by DownLoad, kept so Update can read its progress when a download times
    /// out.
    /// </summary>
    private WWW     downloadwww = null;
    /// <summary>
    /// Once true, Update does nothing and finishing coroutines discard their result.
    /// </summary>
    private bool    isStopUpdateFile = false;

    public static string LOCAL_RES_URL = string.Empty;//本地资源目录www形式file:///
    public static string SERVER_RES_URL = string.Empty;//服务器资源目录
    public static string abUrl = string.Empty;//服务器资源更新ab包的url

    public static string LOCAL_RES_PATH = string.Empty;//读写路径

    public static VersionMgr Instance
    {
        get { return m_Instance; }
    }
    public static readonly bool IsVerifyVersion;


    private UpdateResult _hotUpdateResult = UpdateResult.Nomar;
    /// <summary>
    /// Every assignment, including the one in Awake, dispatches a HotUpdateState event carrying the
    /// new value, even when the value is unchanged.
    /// </summary>
    public UpdateResult hotUpdateResult
    {
        set
        {
            _hotUpdateResult = value;
            EventMgr.Instance.DispatchEvent<UpdateResult>(new CoreEvent<UpdateResult>(CoreEvent.HotUpdateState, _hotUpdateResult));
        }
        get
        {
            return _hotUpdateResult;
        }
    }

    protected void Awake()
    {
        // An empty saved URL makes Start skip the update entirely.
        SERVER_RES_URL = PlayerPrefs.GetString("SERVER_RES_URL", string.Empty);

        if (m_Instance == null)
            m_Instance = this;

        LOCAL_RES_URL = FileMgr.GetWritableWWWPath();
        LOCAL_RES_PATH = FileMgr.GetWritablePath();

        hotUpdateResult = UpdateResult.Nomar;
    }

    protected void Start()
    {
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.LoadComplete, false));
        // Starts the overall limit checked first in CheckDownloadServerVersionTimeOut.
        startUpdateFileTime = DateTime.Now.Ticks;
        if (string.IsNullOrEmpty(SERVER_RES_URL))
        {
            // With no server URL, nothing is fetched: the update is reported as having no new
            // resources and is marked finished, so Update returns at once.
            hotUpdateResult = UpdateResult.NoNewRes;
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.HotUpdateLoading, true));
            updateFileSucceed = true;
            isStopUpdateFile = true;
        }
        else
        {
            StartCheckHotUpdate();
        }
    }

    protected void OnDestroy()
    {
        StopAllCoroutines();
        m_Instance = null;
    }

    void StartCheckHotUpdate()
    {
        Log.I(SLNDefines.Tag_Version, "开始版本检测");

        //初始化资源文件
        LocalResVersion = new Dictionary<string, string>();
        ServerResVersion = new Dictionary<string, string>();
        NeedDownFiles = new List<string>();

        Log.I(SLNDefines.Tag_Version, "加载本地version配置");
        // A version list in the writable path exists after an earlier update was saved and is
        // preferred over the built-in one; both are read through their WWW URL form.
        string localVersion = FileMgr.GetWritablePath() + VERSION_FILE;
        if (!FileMgr.Exists(localVersion))
        {
            //本地没有缓存version文件
            localVersion = FileMgr.GetBuiltInWWWPath() + VERSION_FILE;
        }
        else
        {
            //替换文件成功后重启游戏版本，读取本地版本的version
            localVersion = FileMgr.GetWritableWWWPath() + VERSION_FILE;
        }

        // The server list is requested only from inside this callback, after the local one was
        // parsed, so the comparison sees both dictionaries filled.
        StartCoroutine(DownLoad(localVersion, delegate(WWW localversion)
        {
            if (localversion.error == null)
            {//本地存在 version.txt 
                Log.I(SLNDefines.Tag_Version, "本地version配置{0}加载成功并开始解析", LOCAL_RES_URL + VERSION_FILE);
                ParseVersionFile(localversion.text, LocalResVersion);
            }
            else
            {//本地没有version.txt ,直接拷贝Copy资源
                Log.ETag(SLNDefines.Tag_Version, "本地version配置{0}加载失败,直接拷贝内嵌的CopyFile文件", LOCAL_RES_URL + VERSION_FILE);
                // On a failed local load, the callback returns here and no server request is made
                // in this pass.
                return;
            }

            //下载服务器version
            downloadserverVersionStartTime =  DateTime.Now.Ticks;
            Log.I(SLNDefines.Tag_Version, "加载服务端version配置,开始时间:{0}", downloadserverVersionStartTime);
            // The rand query carries the current ticks so each request uses a distinct URL.
            StartCoroutine(DownLoad(SERVER_RES_URL + VERSION_FILE + "?rand=" + System.DateTime.Now.Ticks, ServerVersionFinishDownload));
        }));
    }

    private void ServerVersionFinishDownload(WWW serverVersion)
    {
        if (isStopUpdateFile)
        { 
            Log.ETag(SLNDefines.Tag_Version, "强制停止热更新");
            return;
        }

        if (serverVersion.error == null)
        {//服务器配置文件,下载成功
            Log.I(SLNDefines.Tag_Version, "服务端version配置加载成功并开始解析:");
            ParseVersionFile(serverVersion.text, ServerResVersion);
            // The url entry is the base address for queued file downloads; it is removed so
            // CompareVersion does not treat it as a resource.
            abUrl = ServerResVersion["url"];
            ServerResVersion.Remove("url");
            Log.I(SLNDefines.Tag_Version, "服务器ab包下载地址:{0}", abUrl);

            Log.I(SLNDefines.Tag_Version, "开始比较服务器资源版本");
            //与移动端本地版本对比,找相同
            if (CompareVersion())
            {//找出与本地的差异文件
                // Both branches set startDownload so Update takes over; with an empty queue,
                // Update goes straight to its completion branch.
                if (NeedUpdateLocalVersionFile)
                {
                    //有差异文件需下载
                    Log.I(SLNDefines.Tag_Version, "开始下载更新资源");
                    startDownload           = true;
                    hotUpdateResult         = UpdateResult.NewRes;
                }
                else
                {
                    //服务器和本地配置一样
                    startDownload           = true;
                    hotUpdateResult         = UpdateResult.NoNewRes;
                }
            }
            else
            {
                Log.I(SLNDefines.Tag_Version, "无需更新资源");
                hotUpdateResult = UpdateResult.NoNewRes;
            }
        }
        else
        {
            Log.ETag(SLNDefines.Tag_Version, "服务器配置文件下载失败 VERSION_FILE:{0}, Error:{1}", SERVER_RES_URL + VERSION_FILE, serverVersion.error);
            // No retry happens here; the timeout check in Update requests the list again once
            // RepeatDownload_delTime seconds have passed from this tick.
            isNeedRedownloadserverVersion               = true;
            repeatdownloadserverVersionStartTime        = DateTime.Now.Ticks;
            Log.ETag(SLNDefines.Tag_Version, "服务器配置文件下载失败，继续请求 VERSION_FILE:{0},repeatdownloadserverVersionStartTime:{1}", SERVER_RES_URL + VERSION_FILE, repeatdownloadserverVersionStartTime);
        }
    }

    /// <summary>
    /// Runs first in every Update and returns true when it handled the frame, so Update skips the
    /// file loop for that frame.
    /// </summary>
    private bool CheckDownloadServerVersionTimeOut()
    {
        //热更新时间超时 直接进入游戏
        long ticks              = DateTime.Now.Ticks - startUpdateFileTime;
        // Integer division truncates, so the test passes only after Download_OverTime + 1 whole
        // seconds: at 2.9 s second is 2 and the update goes on, at 3.0 s it is 3 and the update
        // stops.
        long second             = ticks / TimeSpan.TicksPerSecond;//转换
        // startUpdateFileTime is set in Start and never cleared, so this limit covers the entire
        // hot update, file downloads included, and ends it as finished.
        if (startUpdateFileTime > 0 && (second > Download_OverTime))
        {
            updateFileSucceed = true;
            isStopUpdateFile  = true;
            hotUpdateResult   = UpdateResult.TimeOut;
            Log.I(SLNDefines.Tag_Version, "热更新超时:{0}s", Download_OverTime);
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.HotUpdateLoading, true));
            return true;
        }
        // The server-version checks apply only after the request was sent and before the
        // comparison started downloads.
        if (downloadserverVersionStartTime > 0 && (startDownload == false))
        {
            if (isNeedRedownloadserverVersion == false)
            {
                long ticks2         = DateTime.Now.Ticks - downloadserverVersionStartTime;
                long second2        = ticks2 / TimeSpan.TicksPerSecond;//转换
                if (second2 > Download_OverTime)
                {
                    Log.W("Update() download  serverVersion OverTime error!!! ");
                    // Clearing the start tick keeps this branch from firing again on later frames.
                    downloadserverVersionStartTime = 0;
                    hotUpdateResult                     = UpdateResult.TimeOut;
                    EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.HotUpdateLoading, false));
                    return true;
                }
            }
            else
            {//下载服务器version 失败，需要重新下载
                long ticks3 = DateTime.Now.Ticks - repeatdownloadserverVersionStartTime;
                long second3 = ticks3 / TimeSpan.TicksPerSecond;//转换
                if (second3 > RepeatDownload_delTime)
                {
                    Log.ETag(SLNDefines.Tag_Version, "继续请求下载version.txt失败,剩余下载次数:{0}", serverVersionDownloadTimes);
                    // With the default of 10, the list is requested up to 10 more times after the
                    // first failure; the count only drops when a retry is actually sent.
                    if (serverVersionDownloadTimes <= 0)
                    {
                        Log.ETag(SLNDefines.Tag_Version, "继续请求下载version.txt失败,请求结束");
                        repeatdownloadserverVersionStartTime    = 0;
                        downloadserverVersionStartTime          = 0;
                        isNeedRedownloadserverVersion           = false;

                        hotUpdateResult         = UpdateResult.TimeOut;
                        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.HotUpdateLoading, false));
                        return true;
                    }
                    serverVersionDownloadTimes--;
                    Log.ETag(SLNDefines.Tag_Version, "继续请求下载version.txt失败,剩余下载次数:{0}", serverVersionDownloadTimes);
                    Log.I(SLNDefines.Tag_Version, "加载服务端version配置,开始时间:{0}", downloadserverVersionStartTime);

                    // Re-arming the request timer and clearing the retry flag return control to
                    // the first branch while the new request runs.
                    downloadserverVersionStartTime          = DateTime.Now.Ticks;
                    StartCoroutine(DownLoad(SERVER_RES_URL + VERSION_FILE + "?rand=" + System.DateTime.Now.Ticks, ServerVersionFinishDownload));//开始下载服务器version
                    isNeedRedownloadserverVersion           = false;
                    repeatdownloadserverVersionStartTime    = 0;

                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Called from Update on each frame while downloadError is set; nothing happens until more than
    /// RepeatDownload_delTime whole seconds have passed since repeatDownloaddelTime.
    /// </summary>
    private void OnDownloadError()
    {
        if (JudgeTimeOut(repeatDownloaddelTime, RepeatDownload_delTime))
        {//延时若干秒再重新下载,避免ab包出错时一直重新下载
            repeatDownloadTimes--;
            Log.W("VersionMgr.Update downloadError!!!!!!!!! downFileName:{0}, repeatDownloadTimes:{1}", downFileName, repeatDownloadTimes);
            // Starting from 10, the tenth failure reaches 0: the result becomes TimeOut, the
            // counter is reset, and the failed file is not queued again.
            if (repeatDownloadTimes == 0)
            {
                Log.W("VersionMgr.Update downloadError!!! repeatDownloadTimes == 0}");
                hotUpdateResult                 = UpdateResult.TimeOut;
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.HotUpdateLoading, false));
                repeatDownloadTimes             = RepeatAllTimes;
                downloadError                   = false;
            }
            else
            {
                downloadError                   = false;
                repeatDownloaddelTime           = 0;
                // Putting the file back at the front makes the next Update frame retry it before
                // any other queued file.
                NeedDownFiles.Insert(0, downFileName);
            }
        }
    }

    /// <summary>
    /// Returns whether more than timeOut whole seconds have passed since startTime, with the same
    /// truncation as the other timers; a start of 0 means the timer is not running, so it never
    /// times out.
    /// </summary>
    private bool JudgeTimeOut(long startTime, int timeOut)
    {
        if (startTime == 0)
            return false;

        long ticks      = DateTime.Now.Ticks - startTime;
        long second     = ticks / TimeSpan.TicksPerSecond;//转换
        return (second > timeOut);
    }

    protected void Update()
    {
        if (isStopUpdateFile)
        {//强制停止热更新
            return;
        }

        //下载服务器version 超时处理
        if (CheckDownloadServerVersionTimeOut())
        {
            return;
        }

        //如果是步服务器version的下载就是出错等待用户重试所以的过程也要停止
        if (startDownload == false)
        {
            return;
        }

        //下载超时处理
        if (JudgeTimeOut(downloadStartTime, Download_OverTime))
        {
            // A slow download gets one extension if it is at least half done: with
            // downloadContinue at 1 and progress 0.7, the counter drops to 0 and the timer
            // restarts, and at the next timeout the zero counter forces the failure path whatever
            // the progress.
            if ((downloadwww != null && downloadwww.progress < 0.5F) || downloadContinue == 0)
            {//下载进度太低真的重新下载
                downloadContinue = 1;
                this.downloadError = true;
                isDownloadFile = false;
                downloadStartTime = 0;
                // Setting the failure tick starts the delay that OnDownloadError waits out before
                // requeueing downFileName.
                repeatDownloaddelTime = DateTime.Now.Ticks;
                if (downloadwww != null)
                {
                    downloadwww.Dispose();
                }

            }
            else if (downloadContinue > 0)
            {
                downloadContinue--;
                downloadStartTime = DateTime.Now.Ticks;
                Log.ETag(SLNDefines.Tag_Version, "下载超时，但是进度已经超过一半，重新设置开始下载时间downloadStartTime:{0},剩余下载次数:{1}", downloadStartTime, downloadContinue);
            }
        }

        //文件下载出错延时 RepeatDownload_delTime 秒后重新下载，可能ab包不成功
        if (!downloadError)
        {
            // Files are fetched strictly one at a time, taken from the front of the queue.
            if (this.isDownloadFile == false && NeedDownFiles.Count > 0)
            {
                downFileName = NeedDownFiles[0];
                NeedDownFiles.RemoveAt(0);
                Log.I(SLNDefines.Tag_Version, "开始下载文件:{0}", downFileName);
                isDownloadFile = true;

                // Passing no callback makes DownLoad write the bytes to disk under downFileName.
                StartCoroutine(DownLoad(abUrl + downFileName + "?rand=" + System.DateTime.Now.Ticks, null));
            }
            else if (isDownloadFile == false && NeedDownFiles.Count == 0 && isDispatchEvent == false)
            {//全部下载完成
                isDispatchEvent = true;
                Log.I(SLNDefines.Tag_Version, "热更新列表下载完毕,更新本地版本文件");
                // The local version file is rewritten only after every queued file was handled, so
                // an interrupted update leaves the old list in place.
                UpdateLocalVersionFile();
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.HotUpdateLoading, true));
                updateFileSucceed = true;
                isStopUpdateFile = true;
            }
        }
        else
        {
            OnDownloadError();
        }
    }

    //替换资源文件
    void ReplaceLocalRes(string fileName, byte[] data)
    {
        // fileName comes from the server list, so the combined path is checked to lie under
        // LOCAL_RES_PATH before anything is written; a rejected file is skipped without being
        // reported as a failure.
        string filePath = LOCAL_RES_PATH + fileName;
        if (!IsInsideLocalResPath(filePath))
        {
            Log.ETag(SLNDefines.Tag_Version, "文件路径不在资源目录内:{0}", filePath);
            return;
        }
        Log.I(SLNDefines.Tag_Version, "写入文件:{0},大小:{1}", filePath, data.Length);
        // FileMode.Create replaces any existing file of the same name.
        FileStream fs = new FileStream(filePath, FileMode.Create);
        fs.Write(data, 0, data.Length);
        fs.Flush();
        fs.Close();
    }

    private static bool IsInsideLocalResPath(string filePath)
    {
        // An empty LOCAL_RES_PATH falls back to the current directory.
        string root = Path.GetFullPath(string.IsNullOrEmpty(LOCAL_RES_PATH) ? "." : LOCAL_RES_PATH);
        // The trailing separator keeps a sibling such as /data/res2 from matching the root
        // /data/res.
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            root += Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(filePath);
        // For example, with root /data/res/ and file name ../x, the full path is /data/x, which
        // does not start with the root, so the file is refused; the comparison is ordinal, so case
        // must match.
        return fullPath.StartsWith(root, StringComparison.Ordinal);
    }

    void UpdateLocalVersionFile()
    {
        // Skipped when nothing was queued, which leaves hotUpdateResult at NoNewRes.
        if (NeedUpdateLocalVersionFile)
        {
            hotUpdateResult = UpdateResult.Success;

            StringBuilder content = new StringBuilder();
            // CheckVersion removed the VERSION entry, so it is added back with the client VERSION;
            // that value equalled the server's for the comparison to reach this point.
            if (!ServerResVersion.ContainsKey("VERSION"))
            {
                ServerResVersion.Add("VERSION", VERSION);
            }

            // Lines are written as key,value with a newline, the format ParseVersionFile reads;
            // the url entry removed earlier is not written back.
            foreach (KeyValuePair<string, string> item in ServerResVersion)
                content.Append(item.Key).Append(",").Append(item.Value).Append("\n");

            Log.W("VersionMgr.UpdateLocalVersionFile LOCAL_RES_PATH + VERSION_FILE:{0}", LOCAL_RES_PATH + VERSION_FILE);
            FileStream fs = new FileStream(LOCAL_RES_PATH + VERSION_FILE, FileMode.Create);
            byte[] bts = System.Text.Encoding.UTF8.GetBytes(content.ToString());
            fs.Write(bts, 0, bts.Length);
            fs.Flush();
            fs.Close();
        }
    }

    //检查版本
    bool CompareVersion()
    {
        int result = CheckVersion();
        // A result of 0 (differing VERSION) flags that the app itself must be updated, and -1 (no
        // VERSION entry) lets the player log in; both end the hot update.
        if (result <= 0)
        {
            if (result == 0)
            {//ApK出差了
                Log.I(SLNDefines.Tag_Version, "版本验证失败,强制用户手动更新Apk");                
                Version_Check_Succeed = false;

            }
            else
            {
                Log.I(SLNDefines.Tag_Version, "版本验证失败，直接登录");
                Version_Check_Succeed = true;
            }
            updateFileSucceed = true;
            isStopUpdateFile  = true;
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(CoreEvent.HotUpdateLoading, false));//直接登录客户端
            return false;
        }

        // Only server keys are walked, so files listed locally but no longer on the server stay
        // untouched.
        foreach (KeyValuePair<string, string> item in ServerResVersion)
        {
            string key = item.Key;
            string value = item.Value;

            //对比版本差异
            if (!LocalResVersion.ContainsKey(key))
            {//服务端新增了资源
                Log.I(SLNDefines.Tag_Version, "服务端新增资源更新文件:{0}", key);
                NeedDownFiles.Add(key);
                continue;
            }

            string localValue;
            LocalResVersion.TryGetValue(key, out localValue);

            // Values are compared as exact strings, so any difference, even a trailing carriage
            // return, queues the file.
            if (!value.Equals(localValue))
            {//热更新资源修改了
                Log.I(SLNDefines.Tag_Version, "服务端资源更新文件{0}发生变化ServerMd5:{1},LocalMd5:{2}", key, value, localValue);
                NeedDownFiles.Add(key);
            }
        }
        Log.I(SLNDefines.Tag_Version, "需要更新的资源文件个数为:{0},文件名:\r\n{1}", NeedDownFiles.Count, string.Join("\r\n", NeedDownFiles.ToArray()));
        NeedUpdateLocalVersionFile = NeedDownFiles.Count > 0;
        return true;
    }

    /// <summary>
    /// Returns 1 when the server VERSION entry equals the client VERSION, for example both V5.2, 0
    /// when it differs, and -1 when it is missing; the entry is removed in the first two cases so
    /// it is not compared as a file.
    /// </summary>
    int CheckVersion()
    {
        if (ServerResVersion.ContainsKey("VERSION"))
        {
            //对比资源版本
            string value = ServerResVersion["VERSION"];
            ServerResVersion.Remove("VERSION");

            if (string.Compare(value, VERSION, StringComparison.CurrentCulture) == 0)
            {
                Log.I(SLNDefines.Tag_Version, "服务器与客户端版本一致：{0}", value);
                return 1;
            }

            Log.I(SLNDefines.Tag_Version, "服务器与客户端版本不一致.服务器端版本:{0},客户端版本:{1}", value, VERSION);
            return 0;

        }
        else
        {
            Log.ETag(SLNDefines.Tag_Version, "服务器的配置文件格式错误");
        }

        return -1;
    }

    /// <summary>
    /// Fills dict from lines with exactly one comma, the key before it and the value after it;
    /// blank lines are skipped, and any other line is logged and ignored.
    /// </summary>
    public static void ParseVersionFile(string content, Dictionary<string, string> dict)
    {
        if (string.IsNullOrEmpty(content))
        {
            Log.I(SLNDefines.Tag_Version, "配置内容为空");
            return;
        }
        // Splitting only on the newline character leaves any carriage return at the end of each
        // value.
        string[] lines = content.Split('\n');
        foreach (string line in lines)
        {
            if (string.IsNullOrEmpty(line)) continue;

            string[] arr = line.Split(',');
            if (arr.Length == 2)
            {
                // Dictionary.Add throws on a repeated key, so a list naming the same key twice
                // stops parsing with an exception.
                dict.Add(arr[0], arr[1]);
            }
            else
            {
                Log.ETag(SLNDefines.Tag_Version, "配置文件格式不正确:{0}", line);
            }
        }
    }

    /// <summary>
    /// Collects only the part before the comma from lines with exactly one comma; an empty line
    /// splits into one part and is dropped silently.
    /// </summary>
    public static void ParseVersionFile2(string content, List<string> filelist)
    {
        if (content == null || content.Length == 0)
        {
            return;
        }

        string[] lines = content.Split('\n');
        foreach (string line in lines)
        {
            string[] tmp = line.Split(',');
            if (tmp != null && tmp.Length == 2)
            {
                filelist.Add(tmp[0]);
            }
        }
    }

    /// <summary>
    /// Serves both the version lists and the queued files: with a callback, the finished WWW is
    /// handed to it; without one, the bytes are saved under downFileName.
    /// </summary>
    IEnumerator DownLoad(string url, HandleFinishDownload finishFun)
    {

        downloadStartTime = DateTime.Now.Ticks;
        Log.I(SLNDefines.Tag_Version, "Start download url:{0}", url);
        WWW www = new WWW(url);
        // Kept for the progress check in Update.
        downloadwww = www;
        yield return www;
        // A stop requested while the request ran discards the result.
        if (isStopUpdateFile)
        {
            Log.I(SLNDefines.Tag_Version, "强制结束热更新");
            yield break;
        }
        if (finishFun != null)
        {
            finishFun(www);
            // After a version-list callback, the file timer and the file retry count are reset.
            downloadStartTime = 0;
            repeatDownloadTimes = RepeatAllTimes;
        }
        else if (www.error == null)
        {//正式下载文件
            Log.I(SLNDefines.Tag_Version, "下载完成url:{0},downFileName:{1},size:{2}", url, downFileName, www.bytes.Length);
            ReplaceLocalRes(downFileName, www.bytes);
            // The bytes are already saved; any asset bundle the WWW loaded is unloaded together
            // with its objects before the request is released.
            if (www.assetBundle)
            {
                www.assetBundle.Unload(true);
            }
            www.Dispose();
            // Clearing isDownloadFile lets Update start the next queued file on its next frame.
            isDownloadFile = false;
            repeatDownloadTimes = RepeatAllTimes;
            downloadStartTime = 0;
            repeatDownloaddelTime = 0;
        }
        else
        {
            Log.ETag(SLNDefines.Tag_Version, "下载失败url:{0},downFileName:{1},error:{2}", url, downFileName, www.error);
            this.downloadError      = true;
            this.isDownloadFile     = false;
            downloadStartTime       = 0;
            // The failure tick starts the retry delay that OnDownloadError waits out.
            repeatDownloaddelTime   = DateTime.Now.Ticks;
        }
    }
}
