/*
 * Downloads an APK with Unity's WWW through a hidden MonoBehaviour that checks the request every
 * LateUpdate, retries on error while attempts remain, and reports progress, the finished bytes or
 * the final failure to its owning ApkUpdater. ApkUpdater passes each report to the OnLoading,
 * OnLoadSuc or OnLoadFail delegates. The static StartLoad flag is set when Start succeeds and
 * cleared on success or final failure, and SetStatus can set it directly. Separate static helpers
 * write a byte array to a file and open the Android package installer on the file at ApkPath.
 */
using System;
using UnityEngine;
using System.IO;

public class ApkUpdater
{
    class MonoWrap : MonoBehaviour
    {
        private string _url;
        /// <summary>
        /// While false, LateUpdate does nothing. It is cleared on every outcome and set back to
        /// true only to schedule a retry.
        /// </summary>
        private bool _startLoad = false;
        private WWW _www;
        public ApkUpdater Updater;
        /// <summary>
        /// Number of attempts left. Each WWW error uses one attempt.
        /// </summary>
        private int _tryCount;

        private void DisposeW()
        {
            if (_www != null)
            {
                _www.Dispose();
                _www = null;
            }
        }

        /// <summary>
        /// A new WWW is created only when _www is null. A retry therefore works by disposing and
        /// nulling _www and keeping _startLoad true, so the next frame starts a fresh request.
        /// </summary>
        protected void LateUpdate()
        {
            if (_startLoad)
            {
                if (_www == null)
                {
                    Log.I("apkUpdater", "begin load apk {0}", _url);
                    _www = new WWW(_url);
                }
                if (!string.IsNullOrEmpty(_www.error))
                {
                    _startLoad = false;
                    Log.ETag("apkUpdater", "apk load fail {0}", _www.error);
                    DisposeW();
                    // Example: with tryCount 3, the first two errors lead to a retry (2, then 1
                    // left), and the third error drops the count to 0 and reports failure. With
                    // the default of 1, the first error is final.
                    _tryCount--;
                    if (_tryCount <= 0)
                    {
                        if (Updater != null && Updater.ProcessApkLoadFail())
                        {
                            Log.I("apkUpdater", "ProcessApkLoadFail suc");
                        }
                        else
                        {
                            Log.ETag("apkUpdater", "updater is null or ProcessApkLoadFail fail");
                        }
                    }
                    else
                    {
                        Log.ETag("apkUpdater", "try load apk again remain _tryCount {0}", _tryCount);   
                        _startLoad = true;
                    }
                }
                else if (_www.isDone)
                {
                    _startLoad = false;
                    // The bytes are handed over before DisposeW runs, so the success callback
                    // reads them while the request is still alive.
                    if (Updater != null && Updater.ProcessApkLoadSuc(_www.bytes))
                    {
                        Log.I("apkUpdater", "ProcessApk suc");
                    }
                    else
                    {
                        Log.ETag("apkUpdater", "ProcessApk fail");
                    }
                    DisposeW();
                }
                else if (Updater != null && Updater.ProcessApkLoading(_www.progress))
                {
                }
                else
                {
                    // This is reached on every frame of an unfinished download when OnLoading is
                    // unset or returns false, so it logs once per frame.
                    Log.ETag("apkUpdater", "ProcessApkLoading fail");
                }
            }
        }

        public bool StartLoader(string url, int tryCount = 1)
        {
            _url = url;
            _startLoad = true;
            _tryCount = tryCount;
            Log.I("apkUpdater", "StartLoader url {0}", url);
            // Always returns true because _startLoad was just set.
            return _startLoad;
        }
    }

    private readonly MonoWrap _wrap;
    public Func<float, bool> OnLoading;
    public Func<byte[], bool> OnLoadSuc;
    public Func<bool> OnLoadFail;

    /// <summary>
    /// Static, so it is shared by every ApkUpdater and also by code that calls SetStatus.
    /// </summary>
    public static bool StartLoad { get; private set; }
    
    public ApkUpdater(Transform hostTransform)
    {
        // The wrapper is attached as a component to the host, so its LateUpdate runs as part of
        // that object. The back-reference lets it call the private Process methods.
        _wrap = hostTransform.AddComponentEx<MonoWrap>();
        _wrap.Updater = this;
        StartLoad = false;
    }

    public bool Start(string url)
    {
        bool suc = false;
        if (_wrap == null)
        {
            Log.ETag("login", "wrap is null");
        }
        else
        {
            // Uses the default tryCount of 1, so a download started here is never retried.
            suc = _wrap.StartLoader(url);
            StartLoad = suc;
        }
        return suc;
    }

    public static void SetStatus(bool status)
    {
        StartLoad = status;
    }

    private bool ProcessApkLoadSuc(byte[] bytes)
    {
        // The flag is cleared before the delegate runs, so it reads false even when OnLoadSuc is
        // unset or returns false.
        StartLoad = false;
        return OnLoadSuc != null && OnLoadSuc(bytes);
    }

    private bool ProcessApkLoadFail()
    {
        StartLoad = false;
        return OnLoadFail != null && OnLoadFail();
    }

    private bool ProcessApkLoading(float per)
    {
        return OnLoading != null && OnLoading(per);
    }

    public static bool WriteBytesToFile(string path, string file, byte[] bytes)
    {
        // Directory creation happens outside the try block. Only the delete, create and write
        // steps are turned into a false result.
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        bool suc = true;
        try
        {
            // An existing file is deleted first, so afterwards the file holds exactly the given
            // bytes. Null bytes throw inside the try and give false.
            FileInfo fi = new FileInfo(path + "/" + file);
            if (fi.Exists)
            {
                fi.Delete();
            }
            using (var stream = fi.Create())
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
        }
        catch
        {
            suc = false;
        }
        return suc;
    }

    public static string ApkPath
    {
        // Always the same file name under the writable directory. InstallApk opens this path.
        get { return FileMgr.GetWritablePath() + "/ctbz.apk"; }
    }

    public static bool InstallApk()
    {
        bool install = false;
        try
        {
            // Builds an ACTION_VIEW intent with a file Uri for ApkPath and the package-archive
            // MIME type. It adds FLAG_ACTIVITY_NEW_TASK and starts the intent from Unity's current
            // activity.
            using (AndroidJavaClass jcIntent = new AndroidJavaClass("android.content.Intent"))
            {
                string ACTION_VIEW = jcIntent.GetStatic<string>("ACTION_VIEW");
                int FLAG_ACTIVITY_NEW_TASK = jcIntent.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");

                AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", ACTION_VIEW);
                AndroidJavaObject uri = new AndroidJavaObject("java.io.File", ApkPath);
                AndroidJavaClass jc2 = new AndroidJavaClass("android.net.Uri");
                AndroidJavaObject uri2 = jc2.CallStatic<AndroidJavaObject>("fromFile", uri);
                intent.Call<AndroidJavaObject>("setDataAndType", uri2, "application/vnd.android.package-archive");
                intent.Call<AndroidJavaObject>("addFlags", FLAG_ACTIVITY_NEW_TASK);
                // Names the installer activity explicitly instead of letting the system pick a
                // handler for the intent.
                intent.Call<AndroidJavaObject>("setClassName", "com.android.packageinstaller",
                    "com.android.packageinstaller.PackageInstallerActivity");

                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("startActivity", intent);
                install = true;
            }
        }
        catch (Exception ex)
        {
            // Any failure in the Java calls is logged here and the method returns false. It
            // returns true once startActivity returns.
            Log.ETag("fatal", "InstallApk msg {0}", ex.Message);
        }
        return install;
    }
}
