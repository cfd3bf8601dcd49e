/*
 * Connects the game to an Android platform SDK and to the Unity activity through JNI. The static
 * methods pass login, logout, payment, float-window, event and web-view requests to
 * MelraNex.Instance, and they read the current user from DataMgr. Device, game and Duoku data come
 * in as JSON strings. Subclasses of SdkJson parse them, SdkDeviceGameUserInfo bundles them, and
 * the bundle is written out either as a JSON string for the server or as a
 * c2s_mobile_data_request. SdkUser keeps the login fields in PlayerPrefs, so they persist between
 * sessions. CheckVersion compares a downloaded APK's MD5 with the expected one and then dispatches
 * an install or download event.
 */
using UnityEngine;
using System;
using LitJson;
using ProtoBuf;
using proto.new_message;

/// <summary>
/// 平台自己写的SDK（Android版本）
/// </summary>
public static class GalveniaSDK {

    /// <summary>
    /// Backing field for GetChannel. It stays null until GetChannel first runs, and that call fills
    /// in the fallback.
    /// </summary>
    private static string _channel;

    #region //通用操作
    /// <summary>
    /// Looks up UnityPlayer.currentActivity on every call and invokes the named Java method on it.
    /// When args is null or empty it uses the no-argument Call overload, so a void Java method with
    /// no parameters can be reached.
    /// </summary>
    public static void CallMethod(string methodName, params object[] args)
    {
        var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        if (args != null && args.Length > 0)
            unityActivity.Call(methodName, args);
        else
            unityActivity.Call(methodName);
    }

    /// <summary>
    /// Works the same way as CallMethod, but returns the Java method's result as an
    /// AndroidJavaObject wrapper.
    /// </summary>
    public static AndroidJavaObject CallMethodWithAndroidJavaObject(string methodName, params object[] args)
    {
        var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        if (args != null && args.Length > 0)
            return unityActivity.Call<AndroidJavaObject>(methodName, args);
        else
            return unityActivity.Call<AndroidJavaObject>(methodName);
    }

    /// <summary>
    /// Works the same way as CallMethod, but marshals the Java method's return value to a C#
    /// string. GetGameInfo uses it to fetch the game-info JSON.
    /// </summary>
    public static string CallMethodWithReturnString(string methodName, params object[] args)
    {
        var unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var unityActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        if (args != null && args.Length > 0)
            return unityActivity.Call<string>(methodName, args);
        else
            return unityActivity.Call<string>(methodName);
    }
    #endregion

    #region //函数
    /// <summary>
    /// Returns the raw device-info string from GalveniaCoreAgent. When the SDK is disabled it
    /// returns an empty string instead of calling the agent.
    /// </summary>
    static string GetDeviceStr()
    {
        string deviceInfo = string.Empty;
        {
            if (!IsSdkValid())
            {

                return deviceInfo;
            }
            deviceInfo = GalveniaCoreAgent.GetDeviceInfo();
            return deviceInfo;
        }
    }

    /// <summary>
    /// Parses the agent's device-info string into an SdkDevice. Returns null when the SDK is
    /// disabled, and GetDeviceInfo and the serializers treat that null as "no device data".
    /// </summary>
    static SdkDevice GetDevice()
    {
        {
            if (!IsSdkValid())
            {
                return null;
            }
            string deviceInfo = GalveniaCoreAgent.GetDeviceInfo();
            SdkDevice dv = new SdkDevice();
            Log.I("sdk", "deviceInfo:" + deviceInfo);
            // When the JSON fails to parse, Parse reports it and skips DoParse, so the SdkDevice
            // keeps its constructor defaults of empty strings.
            dv.Parse(deviceInfo);
            return dv;
        }
    }

    /// <summary>
    /// Builds the bundle that GetClientInfo and GetMobileRequest serialize. It returns null only
    /// when the SDK is disabled. Otherwise User is the SdkUser singleton and so is never null,
    /// while Device and Duoku are each parsed from a fresh agent call.
    /// </summary>
    static SdkDeviceGameUserInfo GetDeviceInfo()
    {
        {
            if (!IsSdkValid())
            {
                return null;
            }
            SdkDeviceGameUserInfo gu = new SdkDeviceGameUserInfo();
            gu.User = SdkUser.Instance;
            // GetGameInfo does no validity check of its own. It sits after the IsSdkValid guard
            // here, so the Java getGameInfo call happens only while the SDK is enabled.
            gu.Game = GetGameInfo();
            gu.Device = GetDevice();
            gu.Duoku = GetDuokuInfo();
            return gu;
        }
    }

    /// <summary>
    /// 隐藏浮动窗口 client_features: support_float_window 0:不支持浮标 1:支持浮标
    /// </summary>
    public static void HideFloatWindow()
    {
        MelraNex.Instance.DestroyFloatWindow();
    }

    /// <summary>
    /// 返回渠道值
    /// </summary>
    /// <returns></returns>
    public static string GetChannel()
    {
        // The channel falls back to "galvenia" when it is unset or empty, and that value is then
        // kept.
        if (string.IsNullOrEmpty(_channel))
        {
            _channel = "galvenia";
        }
        return _channel;
    }

    /// <summary>
    /// 可以重新支付
    /// </summary>
    public static void RePay()
    {
    }

    /// <summary>
    /// 调用SDK切换账号
    /// </summary>
    public static void Logout()
    {
        Log.I("sdk", "开始调用sdk Logout");
        MelraNex.Instance.Logout();
        // Without the SDK no logout result comes back: the game goes back to its login as on the SDK's "ok".
        if (!IsSdkValid())
            GameMgr.Instance.LogoutResult("ok");
    }

    /// <summary>
    /// Reports the selected role to the SDK. The kingdom id becomes a string by concatenation with
    /// "", and the other values come from the current UserGameData.
    /// </summary>
    public static void RoleLogin()
    {
        Log.I("sdk", "begin RoleLogin");
        UserGameData userdata = DataMgr.Instance.UserData;

        MelraNex.Instance.RoleLogin(DataMgr.CKingID + "",
               DataMgr.CKingdom_Name,
               userdata.UserId,
               userdata.Level,
               userdata.UserName, userdata.VipLv);
        Log.I("sdk", "end RoleLogin");
    }
   
    /// <summary>
    /// 调用SDK登录功能
    /// </summary>
    public static void Login()
    {
        // Login quietly does nothing until both flags are true. BeReady starts false and
        // InitComplete starts true, so the first check decides unless InitComplete is later set to
        // false.
        if (!BeReady)
        {
            Log.ETag("sdk", "游戏未准备好");
            return;
        }

        if (!InitComplete)
        {
            Log.ETag("sdk", "sdk还未初始化完毕");
            return;
        }

        Log.I("sdk", "开始调用sdk登录");
        MelraNex.Instance.Login();
    }

    /// <summary>
    /// 调用SDK支付功能
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="money"></param>
    /// <param name="productName"></param>
    /// <param name="remark"></param>
    public static void Pay(string productId, string money, string productName, string remark)
    {
        // The product id is appended to the remark, so remark "gold" with productId "p1" reaches
        // the SDK as "gold;p1". The log line below prints this combined value.
        remark = remark + ";" + productId;
        Log.I("sdk", "开始支付,productid={0},productName:{1},productDesc:{2},money:{3}", productId, productName, remark, money);

        UserGameData userdata = DataMgr.Instance.UserData;

        // The checkout event is sent before the SDK pay call, so it is reported even when the
        // payment later fails or is cancelled.
        SendEvent("initiated_checkout");
        MelraNex.Instance.Pay(SdkUser.Instance.UserId, DataMgr.CKingID, userdata.UserId,
                    userdata.UserName, userdata.Level, remark, productId, productName, money);
    }

    /// <summary>
    /// Latest version-check result. CheckVersion sets it, and DownloadApk sends it with the
    /// download event. It is null when no update is needed.
    /// </summary>
    static 
        public ApkVersion.GamepackageChannelVersion Result { get; private set;}
    /// <summary>
    ///  安卓版本更新相关
    /// </summary>
    public static void CheckVersion(string json)
    {
        // Clearing Result first means that if ApkVersion.Check throws, an earlier result is not
        // left behind to be read by DownloadApk.
        Result = null;
        Log.I("sdk", "CheckVersion json {0}",json);
        Result = ApkVersion.Check(json);
        if (Result != null)
        {
            // Reuses an APK that was downloaded earlier only when its MD5 matches the expected
            // hash. If the file is missing or the hash differs, control falls through to
            // DownloadApk.
            if (System.IO.File.Exists(ApkUpdater.ApkPath))
            {
                Log.I("sdk", "the apkFile has Exists {0}", ApkUpdater.ApkPath);
                string fileMd5 = CsCommon.GetMd5HashFromFile(ApkUpdater.ApkPath);
                if (fileMd5 == Result.ApkMd5)
                {
                    InstallApk();
                    return;
                }
                else
                {
                    Log.I("update", "file exists {0} but md5 not equal cur {1} need {2}", ApkUpdater.ApkPath, fileMd5,
                             Result.ApkMd5);
                }
            }
            DownloadApk();
        }
        else
        {
            // No event is dispatched on this branch. Continuing the game is left to a separate
            // call to ContinueGame.
            Log.I("sdk", "no version need to update continueGame");
        }
    }

    private static void InstallApk()
    {
        // Dispatches EVT_APK_INSTALL with the payload true. The file path is not sent along, so
        // listeners are expected to read ApkUpdater.ApkPath.
        EventMgr.Instance.DispatchEvent( new CoreEvent<bool>(GameEvent.EVT_APK_INSTALL, true));
    }

    private static void DownloadApk()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<ApkVersion.GamepackageChannelVersion>(GameEvent.EVT_APK_NEW_ONE, Result));
    }




    /// <summary>
    /// Dispatches EVT_APK_NO_UPDATE. CheckVersion does not call this itself when Check returns
    /// null.
    /// </summary>
    public static void ContinueGame()
    {
        Log.I("sdk", "does not need update apk");
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(GameEvent.EVT_APK_NO_UPDATE,true));
    }

    /// <summary>
    /// 获得客户端信息json
    /// </summary>
    /// <returns></returns>
    public static string GetClientInfo()
    {
        // A null bundle means the SDK is disabled, because GetDeviceInfo returns null only in that
        // case. The error log inside is therefore reached only if the SDK becomes valid between
        // the two checks. Either way the caller receives the literal "{}".
        SdkDeviceGameUserInfo dg = GetDeviceInfo();
        if (dg == null)
        {
            if (IsSdkValid())
            {
                Log.ETag("sdk", "获取信息失败GetClientInfo");
            }
            return "{}";
        }
        string deviceInfo = dg.ToServerJson();

        Log.I("sdk", "clientInfo:{0}",deviceInfo );
        return deviceInfo;
    }
    /// <summary>
    /// Always returns a request object, never null. With the SDK disabled every string field is
    /// empty but role_id still carries the caller's id. In the default unchecked context the uint
    /// cast wraps negatives, so -1 becomes 4294967295.
    /// </summary>
    public static c2s_mobile_data_request GetMobileRequest(int userId)
    {
        SdkDeviceGameUserInfo dg = GetDeviceInfo();
        if (dg == null)
        {
            c2s_mobile_data_request defaultReq = new c2s_mobile_data_request();
            defaultReq.android_id = string.Empty;
            defaultReq.app_version = string.Empty;
            defaultReq.channel_id = string.Empty;
            defaultReq.device_model = string.Empty;
            defaultReq.game_version = string.Empty;
            defaultReq.google_aid = string.Empty;
            defaultReq.IDFA = string.Empty;
            defaultReq.os_type = string.Empty;
            defaultReq.os_version = string.Empty;
            defaultReq.pack_name = string.Empty;
            defaultReq.role_id = (uint)userId;
            return defaultReq;
        }
        return dg.ToC2SReq(userId);
    }

    /// <summary>
    /// Returns false on both branches, so callers always receive false.
    /// </summary>
    public static bool CanGetUserInfo()
    {
        if (!IsSdkValid())
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Returns early when the SDK is disabled, and otherwise does nothing.
    /// </summary>
    public static void GetUserInfo()
    {
        if (!IsSdkValid())
        {
            return;
        }
    }

    /// <summary>
    /// 设置用户信息
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="token"></param>
    public static void SetUserInfo(string uid, string token)
    {
        // Both values go straight into PlayerPrefs through SdkUser, so they persist until
        // something overwrites them.
        SetUserId(uid);
        SetToken(token);
    }

    public static void SetLoginResult(JsonData data)
    {
        // Every known key is rewritten, and missing keys become empty strings. Each login payload
        // therefore fully replaces the stored user fields.
        SdkUser.Instance.SetLoginData(data);
    }

    /// <summary>
    /// 获取游戏数据
    /// </summary>
    /// <returns></returns>
    public static SdkGame GetGameInfo()
    {
        // Calls the Java activity directly and does not check IsSdkValid. A null or malformed
        // result is caught in SdkJson.Parse, and the SdkGame then keeps its defaults.
        string json = CallMethodWithReturnString("getGameInfo");
        SdkGame game = new SdkGame();

        Log.I("sdk", "gameInfo:" + json);
        game.Parse(json);
        return game;
    }

    /// <summary>
    /// 得到duoku
    /// </summary>
    /// <returns></returns>
    public static SdkDuoKu GetDuokuInfo()
    {

        {
            if (!IsSdkValid())
            {
                return null;
            }

            // Parses the same device-info string that GetDevice uses. SdkDuoKu reads different
            // keys from it, such as SIM, MAC addresses and networkType.
            string deviceInfo = GalveniaCoreAgent.GetDeviceInfo();
            SdkDuoKu duoKu = new SdkDuoKu();

            Log.I("sdk", "duokuInfo:" + deviceInfo);
            duoKu.Parse(deviceInfo);
            return duoKu;
        }
    }

    /// <summary>
    /// 设置用户ID，这个ID会上报到服务器，但是服务器不会用这个ID去调用平台
    /// </summary>
    /// <param name="uid"></param>
    public static void SetUserId(string uid)
    {
        SdkUser.Instance.UserId = uid;
    }

    /// <summary>
    /// 设置用户token,这个token会上报到服务器,但是服务器不会用这个token去调用平台
    /// </summary>
    /// <param name="token"></param>
    public static void SetToken(string token)
    {
        SdkUser.Instance.Token = token;
    }

    /// <summary>
    /// 因为360不给退出对话框，而原来是调用了SDK的退出弹框，所以这里改用游戏里面的弹框
    /// </summary>
    public static void Exit()
    {
        Log.ETag("sdk", "不支持exitSDK,调用游戏里面的退出弹框界面");
        // Only a callback value of 1 quits the application. Any other result closes the dialog and
        // the game keeps running.
        UIMgr.Instance.PopupDialog(ret =>
        {
            if (ret == 1)
                Application.Quit();
        }, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("tips_001"));
    }

    public static string GetPayTable()
    {
        // Fixed string that is the same for every channel.
        return "gold_pay_point_google";
    }

    public static string GetIap()
    {
        // Fixed string that is the same for every channel.
        return "IAP";
    }

    //初始化SDK成功后回调 BeReady
    public static bool BeReady;

    /// <summary>
    /// Starts true, so on its own it never blocks Login. Only the BeReady check can stop Login
    /// unless something sets this to false.
    /// </summary>
    public static bool InitComplete = true;

    #endregion

    /// <summary>
    /// Every SDK-dependent getter in this class checks this flag first and returns empty, null or
    /// default data when it is false.
    /// </summary>
    public static bool IsSdkValid()
    {
        return MelraNex.Instance.Enable;
    }

    /// <summary>
    /// 显示浮动窗口 client_features: support_float_window 0:不支持浮标 1:支持浮标
    /// </summary>
    public static void ShowFloatWindow()
    {
        UserGameData userdata = DataMgr.Instance.UserData;
            // The last argument is always an empty string.
            MelraNex.Instance.ShowFloatWindow(SdkUser.Instance.UserId, DataMgr.CKingID, userdata.UserId, userdata.Level, userdata.UserName, string.Empty);
    }

    /// <summary>
    /// 发送事件 client_features: support_custom_events 0:不报送 1:自定义事件(google analytics event)
    /// </summary>
    /// <param name="type"></param>
    public static void SendEvent(string type)
    {
        LogUtil.Debug("SendEvent type {0}",type);
        UserGameData userdata = DataMgr.Instance.UserData;
        // The final argument is always the empty JSON object "{}", so no custom event parameters
        // are sent.
        MelraNex.Instance.SendEvent(type, userdata.UserId, userdata.UserName, userdata.Level, DataMgr.CKingID, DataMgr.CKing_Name, SdkUser.Instance.UserId, "{}");
    }

    /// <summary>
    /// 打开WebView窗口 client_features: support_webview_ui 0:不支持 1:支持
    /// </summary>
    /// <param name="url"></param>
    /// <param name="opCode"></param>
    public static void OpenUrl(string url, string opCode)
    {
        UserGameData userdata = DataMgr.Instance.UserData;
        // Level and VIP level are turned into strings by concatenation before they are passed on.
        MelraNex.Instance.OpenUrl(url, opCode, userdata.Level + "", userdata.VipLv + "");
    }

    /// <summary>
    /// 自己上报错误
    /// </summary>
    /// <param name="e"></param>
    /// <param name="message"></param>
    public static void ReportException(Exception e, string message)
    {
        // A non-empty message replaces the exception details. Otherwise the log holds the
        // exception message followed directly by its stack trace, with no separator.
        Log.ETag("fatal", "msg {0}", (!string.IsNullOrEmpty(message)? message : e.Message + e.StackTrace) );
    }

    //自己上报异常
    public static void ReportException(string name, string message, string stackTrace)
    {
        // Only the message is logged. The name and stackTrace parameters are not used.
        Log.ETag("fatal", "msg2 {0}", message );
    }

    public static void SetMp4Tips(string tips)
    {
        // Passes the tips text to the Java activity's setPlayMp4 method through CallMethod.
        CallMethod("setPlayMp4", tips);
    }

    /// <summary>
    /// Combines the four parsed SDK sources and serializes them in two forms. ToServerJson writes a
    /// flat LitJson object for the server, and ToC2SReq fills the protobuf request. Any part may be
    /// null, and each Copy step then writes placeholder values.
    /// </summary>
    class SdkDeviceGameUserInfo
    {
        public SdkDeviceGameUserInfo()
        {
        }

        /// <summary>
        /// Null when the SDK is disabled. When set, it is parsed from GalveniaCoreAgent's
        /// device-info string.
        /// </summary>
        public SdkDevice Device;
        /// <summary>
        /// Comes from the Java getGameInfo call and is not null once GetDeviceInfo has created it.
        /// </summary>
        public SdkGame Game;
        /// <summary>
        /// GetDeviceInfo sets this to the SdkUser singleton.
        /// </summary>
        public SdkUser User;
        /// <summary>
        /// Parsed from the same device-info string as Device.
        /// </summary>
        public SdkDuoKu Duoku;

        /// <summary>
        /// Writes the game fields into the JSON. When there is no game info, every string key gets
        /// an empty string and bindFlag gets -1, which matches SdkGame's defaults, so the server
        /// always sees the same set of keys.
        /// </summary>
        void CopyGame(JsonData data)
        {
            if (Game != null)
            {
                data["version"] = Game.GameVersion;
                data["game_id"] = Game.GameId;
                data["pack_name"] = Game.PackName;
                data["channel_id"] = Game.ChannelId;
                data["android_id"] = Game.AndroidId;
                data["google_aid"] = Game.GoogleId;
                data["app_version"] = Game.AppVersion;
                data["bindFlag"] = Game.BindFlag;
                data["extend"] = Game.Extend;
                //用于获取平台的订单号
                data["app_id"] = Game.AppId;
            }
            else
            {
                Log.ETag("sdk", "函数名:GetDeviceInfo,获取游戏信息失败");

                data["version"] = string.Empty;
                data["game_id"] = string.Empty;
                data["pack_name"] = string.Empty;
                data["channel_id"] = string.Empty;
                data["android_id"] = string.Empty;
                data["google_aid"] = string.Empty;
                data["app_version"] = string.Empty;
                data["bindFlag"] = -1;
                data["extend"] = string.Empty;
                data["app_id"] = string.Empty;
            }
        }

        /// <summary>
        /// The key written is "device_mode", even though the value comes from DeviceModel.
        /// </summary>
        void CopyDevice(JsonData data)
        {
            if (Device != null)
            {
                data["idfa"] = Device.Idfa;
                data["os_type"] = Device.OsType;
                data["os_version"] = Device.OsVersion;
                data["device_mode"] = Device.DeviceModel;
            }
            else
            {
                Log.ETag("sdk", "函数名:GetDeviceInfo,获取设备信息失败");
                data["idfa"] = string.Empty;
                data["os_type"] = string.Empty;
                data["os_version"] = string.Empty;
                data["device_mode"] = string.Empty;
            }
        }

        void CopyUser(JsonData data)
        {
            if (User != null)
            {
                data["open_id"] = User.UserId;
            }
            else
            {
                Log.ETag("sdk", "函数名:GetDeviceInfo,获取用户信息失败");
                data["open_id"] = string.Empty;
            }
        }

        /// <summary>
        /// Always writes uid as empty and platform as "android". The Duoku, ua and cid keys are
        /// written only when their source exists, so they can be missing from the output. If Game
        /// is null, deviceid becomes a fresh GUID on each call, so two calls give different ids.
        /// </summary>
        void CopyDuoku(JsonData data)
        {
            data["uid"] = string.Empty;
            data["platform"] = "android";
            if (Duoku != null)
            {
                data["sdkv"] = Duoku.Sdkv;
                data["carrier"] = Duoku.Carrier;
                data["mac_wifi"] = Duoku.MacWifi;
                data["mac_3g"] = Duoku.Mac_3G;
                data["net_status"] = Duoku.NetStatus;
            }
            else
            {
                Log.ETag("sdk", "函数名:GetDuokuInfo,获取多酷信息失败");
            }
            if (Device != null)
            {
                data["ua"] = Device.DeviceModel;
            }
            else
            {
                Log.ETag("sdk", "函数名:,获取设备信息失败");
            }
            if (Game!=null)
            {
                data["cid"] = Game.ChannelId;
                data["deviceid"] = Game.AndroidId;
            }
            else
            {
                Log.ETag("sdk","获取androidid失败,使用uuid代替");
                data["deviceid"] = System.Guid.NewGuid().ToString();
            }
        }

        /// <summary>
        /// The Copy steps fill one shared JsonData object. Their keys do not overlap, so the order
        /// of the calls does not change the result. The language code comes from
        /// ConfigMgr.CurLangKey: "_tw" gives 3, "_ru_RU" gives 4, and any other key, such as "_en",
        /// gives 2.
        /// </summary>
        public string ToServerJson()
        {
            JsonData data = new JsonData();
            CopyGame(data);
            CopyDevice(data);
            CopyUser(data);
            CopyDuoku(data);
            string curLangKey = ConfigMgr.CurLangKey;
            switch (curLangKey)
            {
                case "_zh_HK":
                case "_zh_CH":
                case "_tw":
                    data["language"] = 3;
                    break;
                case "_ru_RU":
                    data["language"] = 4;
                    break;
                default:
                    data["language"] = 2;
                    break;
            }
            var ret = data.ToJson();
            Log.I("sdk", "clientInfo:"+ret);
            return ret;
        }

        /// <summary>
        /// roleId is used only when User is non-null. With the bundle built by GetDeviceInfo, User
        /// is always the singleton, so the cast value is always used. The Duoku data and the
        /// language code are not part of this request.
        /// </summary>
        public c2s_mobile_data_request ToC2SReq(int roleId)
        {
            c2s_mobile_data_request request = new c2s_mobile_data_request();
            if (User != null)
            {
                request.role_id = (uint)roleId;
            }
            else
            {
                request.role_id = 0;
            }
            if (Game != null)
            {
                request.game_version = Game.GameVersion;
                request.pack_name = Game.PackName;
                request.channel_id = Game.ChannelId;
                request.android_id = Game.AndroidId;
                request.google_aid = Game.GoogleId;
                request.app_version = Game.AppVersion;

            }
            else
            {
                request.game_version = string.Empty;
                request.pack_name = string.Empty;
                request.channel_id = string.Empty;
                request.android_id = string.Empty;
                request.google_aid = string.Empty;
                request.app_version = string.Empty;
            }

            if (Device != null)
            {
                request.IDFA = Device.Idfa;
                request.os_type = Device.OsType;
                request.os_version = Device.OsVersion;
                request.device_model = Device.DeviceModel;
            }
            else
            {
                request.IDFA = string.Empty;
                request.os_type = string.Empty;
                request.os_version = string.Empty;
                request.device_model = string.Empty;
            }
            return request;
        }
    }


    #region json

    /// <summary>
    /// Base class for the parsed SDK payloads. Parse turns the string into JsonData, keeps it in
    /// JsData, and then calls the subclass's DoParse. When parsing fails, DoParse is never called
    /// and the subclass keeps the values its constructor set.
    /// </summary>
    public abstract class SdkJson
    {
        /// <summary>
        /// Raw parsed JSON. It stays null when Parse fails or has not run, and SdkGame.ToString
        /// relies on that.
        /// </summary>
        protected JsonData JsData;
        #region 过度处理
        /// <summary>
        /// Called only with successfully parsed data. Implementations check keys with Contains and
        /// log any key that is missing.
        /// </summary>
        protected abstract void DoParse(JsonData data);
        #endregion
        public void Parse(string json)
        {
            JsonData data = null;
            try
            {
                // Malformed JSON throws here and goes to the catch block. JsData is assigned only
                // after parsing succeeds.
                data = JsonMapper.ToObject(json);
                JsData = data;
            }
            catch(Exception e)
            {
                // The failing JSON text is placed in the message. Because the message is
                // non-empty, ReportException logs it instead of the exception's stack trace.
                ReportException(e, string.Format("json解析出错,{0}", json));
                return;
            }
            DoParse(data);
        }
    }

    /// <summary>
    /// 设备信息
    /// </summary>
    class SdkDevice : SdkJson
    {
        /// <summary>
        /// Starts every field as an empty string, so a failed parse or a missing key leaves empty
        /// values rather than null.
        /// </summary>
        public SdkDevice()
        {
            DeviceModel = string.Empty;
            Idfa = string.Empty;
            OsType = string.Empty;
            OsVersion = string.Empty;
        }

        /// <summary>
        /// 机器型号
        /// </summary>
        public string DeviceModel { get; private set; }

        /// <summary>
        /// IDFA号ios专用
        /// </summary>
        public string Idfa { get; private set; }

        /// <summary>
        /// 机器系统，Android或IOS
        /// </summary>
        public string OsType { get; private set; }

        /// <summary>
        /// 机器操作系统版本
        /// </summary>
        public string OsVersion { get; private set; }

        /// <summary>
        /// Idfa and OsType are fixed here whatever the input says: Idfa is always empty and OsType
        /// is always "android". Only the model and OS version are read from the JSON.
        /// </summary>
        protected override void DoParse(JsonData data)
        {
            if (data.Contains("deviceModel"))
            {
                DeviceModel = data["deviceModel"].ToString();
            }
            else
            {
                Log.ETag("sdk", "Device信息中不包含:deviceModel");
            }
            Idfa = string.Empty;
            OsType = "android";
            if (data.Contains("deviceSystemVersion"))
            {
                OsVersion = data["deviceSystemVersion"].ToString();
            }
            else
            {
                Log.ETag("sdk", "Device信息中不包含:deviceSystemVersion");
            }
        }
    }

    /// <summary>
    /// 游戏信息
    /// </summary>
    public class SdkGame : SdkJson
    {
        /// <summary>
        /// Empty strings and a BindFlag of -1 are the values that remain after a failed parse.
        /// CopyGame writes the same values when Game is null.
        /// </summary>
        public SdkGame()
        {
            AndroidId = string.Empty;
            AppId = string.Empty;
            AppVersion = string.Empty;
            ChannelId = string.Empty;
            GameVersion = string.Empty;
            GoogleId = string.Empty;
            PackName = string.Empty;
            BindFlag = -1;
            Extend = string.Empty;
            GameId = string.Empty;
        }

        /// <summary>
        /// 应用版本
        /// </summary>
        public string AppVersion { get; private set; }

        /// <summary>
        /// 应用包名
        /// </summary>
        public string PackName { get; private set; }

        /// <summary>
        /// 应用ID(通过jmfw获取订单号时使用)
        /// </summary>
        public string AppId { get; private set; }

        /// <summary>
        /// 游戏ID(通过jmfw获取订单号时使用)
        /// </summary>
        public string GameId { get; private set; }

        /// <summary>
        /// 游戏版本
        /// </summary>
        public string GameVersion { get; private set; }

        /// <summary>
        /// 谷歌ID设备属性字段
        /// </summary>
        public string GoogleId { get; private set; }

        /// <summary>
        /// 安卓ID设备属性字段
        /// </summary>
        public string AndroidId { get; private set; }

        /// <summary>
        /// 渠道号
        /// </summary>
        public string ChannelId { get; private set; }

        /// <summary>
        /// 绑定标记(联运独代字段)
        /// </summary>
        public int BindFlag { get; private set; }

        /// <summary>
        /// 扩展参数
        /// </summary>
        public string Extend { get; private set; }

        /// <summary>
        /// Several fields are fixed here and do not depend on the input: AppId, GameId, GameVersion
        /// "1", an empty GoogleId, BindFlag -1 and an empty Extend. Only androidid, appversion,
        /// channelid and packname are read from the JSON, and any of them that is missing keeps its
        /// constructor value.
        /// </summary>
        protected override void DoParse(JsonData data)
        {
            AppId = "YOUR_APP_ID";
            if (data.Contains("androidid"))
            {
                // A key that is present but null gets a generated id stored in PlayerPrefs per
                // game user id. For user id 1234 the key is "androidid1234", so later parses for
                // that user reuse the same GUID.
                if (data["androidid"] == null)
                {
                    if (!PlayerPrefs.HasKey("androidid" + DataMgr.Instance.UserData.UserId))
                    {
                        string androidid = Guid.NewGuid().ToString();
                        PlayerPrefs.SetString("androidid" + DataMgr.Instance.UserData.UserId, androidid);
                        AndroidId = androidid;
                    }
                    else
                    {
                        // The key was just confirmed to exist, so the stored id is returned. The
                        // fresh GUID given as the default is used only if the key disappears in
                        // between, and that GUID is not saved.
                        AndroidId = PlayerPrefs.GetString("androidid" + DataMgr.Instance.UserData.UserId, Guid.NewGuid().ToString());
                    }
                }
                else
                {
                    AndroidId = data["androidid"].ToString();
                }
            }
            else
            {
                Log.ETag("sdk", "GameInfo中不包含:androidid");
            }
            if (data.Contains("appversion"))
            {
                AppVersion = data["appversion"].ToString();
            }
            else
            {
                Log.ETag("sdk", "GameInfo中不包含:appversion");
            }
            if (data.Contains("channelid"))
            {
                ChannelId = data["channelid"].ToString();
            }
            else
            {
                Log.ETag("sdk", "GameInfo中不包含:channelid");
            }
            GameVersion = "1";
            GoogleId = string.Empty;
            BindFlag = -1;
            Extend = string.Empty;
            GameId = "YOUR_GAME_ID";
            if (data.Contains("packname"))
            {
                PackName = data["packname"].ToString();
            }
            else
            {
                Log.ETag("sdk", "GameInfo中不包含:packname");
            }
        }

        /// <summary>
        /// Returns the raw parsed JSON, or "{}" when parsing failed or never ran.
        /// </summary>
        public override string ToString()
        {
            if (JsData == null)
            {
                return "{}";
            }
            return JsData.ToJson();
        }
    }

    /// <summary>
    /// Unlike the other payloads, this constructor sets nothing. Any property whose key is missing,
    /// or every property after a failed parse, stays null and is then copied into the server JSON
    /// as null.
    /// </summary>
    public class SdkDuoKu : SdkJson
    {
        public SdkDuoKu()
        {
        }

        public string Sdkv { get; private set; }

        public string Carrier { get; private set; }

        public string MacWifi { get; private set; }

        public string Mac_3G { get; private set; }

        public string NetStatus { get; private set; }

        protected override void DoParse(JsonData data)
        {
            // Fixed literal version string that does not depend on the parsed data.
            Sdkv = "1.2.3.1";
            //运营商
            if (data.Contains("SIM"))
            {
                Carrier = data["SIM"].ToString();
            }
            else
            {
                Log.ETag("sdk", "多酷信息中不包含:SIM");
            }
            if (data.Contains("localMacAddressFromWifiInfo"))
            {
                MacWifi = data["localMacAddressFromWifiInfo"].ToString();
            }
            else
            {
                Log.ETag("sdk", "多酷信息中不包含:localMacAddressFromWifiInfo");
            }
            if (data.Contains("localMacAddressFromIp"))
            {
                Mac_3G = data["localMacAddressFromIp"].ToString();
            }
            else
            {
                Log.ETag("sdk", "多酷信息中不包含:localMacAddressFromIp");
            }
            if (data.Contains("networkType"))
            {
                NetStatus = data["networkType"].ToString();
            }
            else
            {
                Log.ETag("sdk", "多酷信息中不包含:networkType");
            }
        }
    }

    /// <summary>
    /// Singleton view over PlayerPrefs. Each property reads or writes the key
    /// "SdkUser.&lt;Property&gt;" on every access, because GetType().Name gives the nested type's
    /// simple name. Nothing is cached in memory, so values survive restarts, and two SdkUser
    /// instances would share the same storage.
    /// </summary>
    public class SdkUser
    {
        private SdkUser()
        {
        }

        /// <summary>
        /// Private constructor plus this static field make this the only instance.
        /// </summary>
        public static readonly SdkUser Instance = new SdkUser();

        /// <summary>
        /// Returns an empty string rather than null when nothing has been stored. IsInValid relies
        /// on this.
        /// </summary>
        public string UserId
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".UserId", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".UserId", value);
            }
        }

        public string Token
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".Token", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".Token", value);
            }
        }

        public string Email
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".Email", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".Email", value);
            }
        }

        public string FbId
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".FbId", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".FbId", value);
            }
        }

        public string LoginType
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".LoginType", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".LoginType", value);
            }
        }

        public string Region
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".Region", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".Region", value);
            }
        }

        public string Status
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".Status", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".Status", value);
            }
        }

        public string ThirdPlateId
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".ThirdPlateId", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".ThirdPlateId", value);
            }
        }

        public string TimeStamp
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".TimeStamp", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".TimeStamp", value);
            }
        }

        public string UserIconUrl
        {
            get
            {
                return PlayerPrefs.GetString(GetType().Name + ".UserIconUrl", string.Empty);
            }
            set
            {
                PlayerPrefs.SetString(GetType().Name + ".UserIconUrl", value);
            }
        }

        /// <summary>
        /// 判断是否有效的
        /// </summary>
        /// <returns></returns>
        public bool IsInValid()
        {
            // True when either the user id or the token is empty. Since the getters never return
            // null, the null case of IsNullOrEmpty only arises if a null was stored.
            return string.IsNullOrEmpty(UserId) || string.IsNullOrEmpty(Token);
        }

        /// <summary>
        /// Sets the same PlayerPrefs fields as SetLoginData, but from different keys: accessToken
        /// goes to ThirdPlateId, expired goes to Region, and event goes to Status. Email, FbId,
        /// LoginType and UserIconUrl are left unchanged.
        /// </summary>
        public void SetAppleLoginData(JsonData data)
        {
            if (data.Contains("userid"))
            {
                var datum = data["userid"];
                // A key that is present with a null value is treated the same as a missing key:
                // the field is reset to empty.
                if (datum != null)
                {
                    UserId = datum.ToString();
                }
                else
                {
                    Log.ETag("sdk", "userid is null");
                    UserId = string.Empty;
                }
            }
            else
            {
                Log.ETag("sdk", "data not contains userid");
                UserId = string.Empty;
            }

            if (data.Contains("sign"))
            {
                var datum = data["sign"];
                if (datum != null)
                {
                    Token = datum.ToString();
                }
                else
                {
                    Log.ETag("sdk", "sign is null");
                    Token = string.Empty;
                }
            }
            else
            {
                Log.ETag("sdk", "data not contains sign");
                Token = string.Empty;
            }

            if (data.Contains("timestamp"))
            {
                var datum = data["timestamp"];
                if (datum != null)
                {
                    TimeStamp = datum.ToString();
                }
                else
                {
                    Log.ETag("sdk", "timestamp is null");
                    TimeStamp = string.Empty;
                }
            }
            else
            {
                Log.ETag("sdk", "data not contains timestamp");
                TimeStamp = string.Empty;
            }


            // No log is written when accessToken, expired or event is missing. Only userid, sign
            // and timestamp are logged as errors.
            if (data.Contains("accessToken"))
            {
                var datum = data["accessToken"];
                if (datum != null)
                {
                    ThirdPlateId = datum.ToString();
                }
                else
                {
                    ThirdPlateId = string.Empty;
                }
            }
            else
            {
                ThirdPlateId = string.Empty;
            }

            if (data.Contains("expired"))
            {
                var datum = data["expired"];
                if (datum != null)
                {
                    Region = datum.ToString();
                }
                else
                {
                    Region = string.Empty;
                }
            }
            else
            {
                Region = string.Empty;
            }

            if (data.Contains("event"))
            {
                var datum = data["event"];
                if (datum != null)
                {
                    Status = datum.ToString();
                }
                else
                {
                    Status = string.Empty;
                }
            }
            else
            {
                Status = string.Empty;
            }
        }

        /// <summary>
        /// Each field is either overwritten from its key or reset to empty. The sign key feeds
        /// Token, and UserId is written last. A payload without userid clears the stored id, and
        /// IsInValid then returns true.
        /// </summary>
        public void SetLoginData(JsonData data)
        {
            if (data.Contains("email"))
            {
                var datum = data["email"];
                if (datum != null)
                {
                    Email = datum.ToString();
                }
                else
                {
                    Email = string.Empty;
                }
            }
            else
            {
                Email = string.Empty;
            }

            if (data.Contains("fbid"))
            {
                var datum = data["fbid"];
                if (datum != null)
                {
                    // Indexes data again instead of using datum, which gives the same element.
                    FbId = data["fbid"].ToString();
                }
                else
                {
                    FbId = string.Empty;
                }
            }
            else
            {
                FbId = string.Empty;
            }

            if (data.Contains("logintype"))
            {
                var datum = data["logintype"];
                if (datum != null)
                {
                    LoginType = datum.ToString();
                }
                else
                {
                    LoginType = string.Empty;
                }
            }
            else
            {
                LoginType = string.Empty;
            }

            if (data.Contains("region"))
            {
                var datum = data["region"];
                if (datum != null)
                {
                    Region = datum.ToString();
                }
                else
                {
                    Region = string.Empty;
                }
            }
            else
            {
                Region = string.Empty;
            }


            // The token comes from the sign key. When sign is missing or null the token is
            // cleared, so IsInValid becomes true even if a user id is present.
            if (data.Contains("sign"))
            {
                var datum = data["sign"];
                if (datum != null)
                {
                    Token = datum.ToString();
                }
                else
                {
                    Log.ETag("sdk", "sign is null");
                    Token = string.Empty;
                }
            }
            else
            {
                Log.ETag("sdk", "data not contains sign");
                Token = string.Empty;
            }

            if (data.Contains("status"))
            {
                var datum = data["status"];
                if (datum != null)
                {
                    Status = datum.ToString();
                }
                else
                {
                    Status = string.Empty;
                }
            }
            else
            {
                Status = string.Empty;
            }

            if (data.Contains("thirdplateid"))
            {
                var datum = data["thirdplateid"];
                if (datum != null)
                {
                    ThirdPlateId = datum.ToString();
                }
                else
                {
                    ThirdPlateId = string.Empty;
                }
            }
            else
            {
                ThirdPlateId = string.Empty;
            }

            if (data.Contains("timestamp"))
            {
                var datum = data["timestamp"];
                if (datum != null)
                {
                    TimeStamp = datum.ToString();
                }
                else
                {
                    Log.ETag("sdk", "timestamp is null");
                    TimeStamp = string.Empty;
                }
            }
            else
            {
                Log.ETag("sdk", "data not contains timestamp");
                TimeStamp = string.Empty;
            }

            if (data.Contains("usericonurl"))
            {
                var datum = data["usericonurl"];
                if (datum != null)
                {
                    UserIconUrl = datum.ToString();
                }
                else
                {
                    UserIconUrl = string.Empty;
                }
            }
            else
            {
                UserIconUrl = string.Empty;
            }

            // Writing UserId last means that if an earlier step throws, the previous user id is
            // still stored. The fields already written by then are kept.
            if (data.Contains("userid"))
            {
                var datum = data["userid"];
                if (datum != null)
                {
                    UserId = datum.ToString();
                }
                else
                {
                    Log.ETag("sdk", "userid is null");
                    UserId = string.Empty;
                }
            }
            else
            {
                Log.ETag("sdk", "data not contains userid");
                UserId = string.Empty;
            }
        }
    }

    #endregion
}
