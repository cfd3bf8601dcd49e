using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using DG.Tweening;
using LitJson;
using proto.new_message;
using UnityEngine;
using galvenia;
using Galvenia;
using galvenia.net;
using galvenia.net.abst;
using galvenia.net.impl;

public class GameMgr : MonoBehaviour
{
    public static ulong lastleaveTime;
    public bool TestMode;

    public AudioMgr mAudioMgr;
    public bool m_isEnterGame = false;
    private long _curTime;
    private long _tmp;
    private readonly Queue<Action> _actionQueue = new Queue<Action>();
    private bool _start = false;
    private bool _mIsPause = false;
    private bool _mIsFocus = false;
    private string lastleaveTimeKey = "lastleaveTimeKey";
    private bool _mIsFront = true;
    public bool UICamera_is_changing = false;
	public int ScaleWidth = 0;
	public int ScaleHeight = 0;
	public Transform FrontRoot;
    private GalveniaSocket _socket;
    public PrefsCfgEx m_prefsCfg;
    public PlayerPrefsCfg m_playerprefsCfg;
    public SyncDataHandler MSyncDataHandler;
    public NetMsgHandler MNetMsgHandler;
    public UILiveController LiveNessController;
    public UIExpeditionSelectController ExpeditionSelectController;

    public bool NeedGuide = true;
    public string Mp4 = "test2.mp4";

    public static GameMgr Instance { get; private set; }

    public event UpdateHandler OnFixedUpdate;

    private SceneObjManager _sceneObjMgr;
    public bool IsSwitchAccount = false;

    public bool FirstRun
    {
        get
        {
            return true;
        }
    }

    public UIRoot Uiroot { get; private set; }

    public Transform Root { get; private set; }

    public bool IsActive { get; set; }

    public SceneObjManager SceneObjMgr
    {
        get
        {
            if (_sceneObjMgr == null)
            {
                _sceneObjMgr = new SceneObjManager();
            }
            return _sceneObjMgr;
        }
    }
   
    private IEnumerator AutoFinish()
    {
        yield return new WaitForSeconds(3);
        EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_CloseChapterUI, true));
    }

    private void OnUpdateComplete(CoreEvent<bool> arg)
    {
        if (arg.Data)
        {
            EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_UpdateFileFinish, OnUpdateComplete);
                ConfigMgr.Instance.InitAssetConfig();
            ConfigMgr.Instance.InitBadWord();
            
        }
    }

    private static Dictionary<string, int> loadUiDic = null;
    private void OnAssetbundleDownloaded(CoreEvent<string> e)
    {
        string msg = e.Data;
        if (msg == null) return;
        if (loadUiDic == null)
        {
            loadUiDic = new Dictionary<string, int>(1) { { "ui.ab", 0 } };
        }
        int index = 0;
        if(loadUiDic.TryGetValue(msg, out index))
        {
            if (index != 0) return;
            LoadUiStartUp();
        }
    }
 
    void OnInitMainUIBar(CoreEvent<int> e)
    {
 
        DataMgr.Instance.ClearCityTimeQueue(DataMgr.CCastleGuid);
        UserCastleInfo castleInfo = DataMgr.CurCastleInfo;
        if (castleInfo.Level < 21)
        {
            BaseBar populationBar = new PopulationBar(castleInfo.GUID);
            DataMgr.Instance.AddCityTimeQueue(populationBar);
        }
        BaseBar technologyBar = new TechnologyBar(new CityTechInfo(), DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(technologyBar);
        BaseBar buildingBar = new BuildingBar(new CityBuildInfo(), DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(buildingBar);
        BaseBar equipBar = new EquipBar(-1, DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(equipBar);

        //添加每日任务
        BaseBar dialyTaskBar = new TaskBar(new OperationTaskData() { taskType = TaskType.DailyTask }, DataMgr.CCastleGuid);
        BaseBar allianceTaskBar = new TaskBar(new OperationTaskData() { taskType = TaskType.AllianceTask }, DataMgr.CCastleGuid);
        BaseBar vipTaskBar = new TaskBar(new OperationTaskData() { taskType = TaskType.VipTask }, DataMgr.CCastleGuid);

        DataMgr.Instance.AddCityTimeQueue(dialyTaskBar);
        DataMgr.Instance.AddCityTimeQueue(allianceTaskBar);
        DataMgr.Instance.AddCityTimeQueue(vipTaskBar);
       
        BaseBar trainBar = new TroopBar(0, DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(trainBar);
        BaseBar trapBar = new TrapBar(0, DataMgr.CCastleGuid); 
        DataMgr.Instance.AddCityTimeQueue(trapBar);
        BaseBar heroEnergyBar = new HeroEnergyBar(DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(heroEnergyBar);
        MagicBoxBar magicBoxBar = new MagicBoxBar(DataMgr.CCastleGuid);
         
        DataMgr.Instance.AddCityTimeQueue(magicBoxBar);
        DragonGoldBar dragonGoldBar = new DragonGoldBar(DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(dragonGoldBar);
        DragonMagicBar dragonMagicBar = new DragonMagicBar(DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(dragonMagicBar);
        //同盟科技
        AllianceBar allianceBar = new AllianceBar(DataMgr.CCastleGuid, 0 , 0);
        DataMgr.Instance.AddCityTimeQueue(allianceBar);
        //遗物塔
        RelicBar relicBar = new RelicBar(DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(relicBar);
        //魔法能量
        MagicPowerBar magicPowerBar = new MagicPowerBar(DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(magicPowerBar);
        //魔化材料
        MagicWorkshopMaterialBar magicworkBar = new MagicWorkshopMaterialBar(DataMgr.CCastleGuid, 0, 0);
        DataMgr.Instance.AddCityTimeQueue(magicworkBar);
        //解锁土地
        UnLockLandBar unLockLandBar = new UnLockLandBar(new CityLandInfo(), DataMgr.CCastleGuid);
        DataMgr.Instance.AddCityTimeQueue(unLockLandBar);
        
        for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
        {
            UserCastleInfo otherCastleInfo = DataMgr.Instance.CastlesInfo[i];
            for (int marchLineIndex = 0; marchLineIndex < otherCastleInfo.MaxMarchLineCount; marchLineIndex++)
            {
                DataMgr.Instance.AddCityTimeQueue(new MarchBar(otherCastleInfo.GUID, new marchinfo(), marchLineIndex), 
                    i == DataMgr.Instance.CastlesInfo.Count - 1 && marchLineIndex == otherCastleInfo.MaxMarchLineCount - 1);
            }
        }
        BaseBar recoverPopulationBar;
        if (castleInfo.Res_popu.CurrentNum < castleInfo.Res_popu.StoreNum && castleInfo.State == CastleState.Normal)
        {
            recoverPopulationBar =
                new RecoverPopulationBar(
                    castleInfo.GUID,
                    (int)((castleInfo.Res_popu.StoreNum - castleInfo.Res_popu.CurrentNum)/
                          (castleInfo.Res_popu.OutputNum/3600.0f)));

            DataMgr.Instance.AddCityTimeQueue(recoverPopulationBar,true);
        }
        NetMgr.Instance.UINetCastleMsg.Send_GetTimeQueue_Request(DataMgr.CCastleGuid);

    }

    void AddJpush()
    {
    }
  
    private void SetResolution()
    {
		if(ScaleWidth == 0 && ScaleHeight == 0)
		{
			int screenwidth, screenheight;
			int designWidth, designHeight;
			
			Resolution curRes = Screen.currentResolution;
			screenwidth = curRes.width;
			screenheight = Screen.currentResolution.height;
			designWidth = 853;
			designHeight = 480;

			float curRatio = (float)designWidth/(float)designHeight;
			float srcRatio = (float)screenwidth/(float)screenheight;
			if(curRatio < srcRatio)
			{
				designWidth = Mathf.FloorToInt(designHeight*srcRatio);
			}
			else if(curRatio > srcRatio)
			{
				designHeight = Mathf.FloorToInt((float)designWidth/srcRatio); 
			}
			
			float ra = (float)designWidth/(float)screenwidth;
			
			if(ra < 1)
			{
				ScaleWidth = designWidth;
				ScaleHeight = designHeight;
			}
		}
		
		if(ScaleWidth > 0 && ScaleHeight > 0)
		{
			if(ScaleWidth%2 == 0)
			{
				ScaleWidth = ScaleWidth + 1;
			}
			else
			{
				ScaleWidth = ScaleWidth - 1;
			}
			Screen.SetResolution(ScaleWidth, ScaleHeight, true);
		}
			
    }

    public Transform GetRoot(EUIContainer container)
    {
        return container == EUIContainer.UI_Front
                   ? FrontRoot
                   : Root;
    }

    public int GetMaximumHeight()
    {
        return Uiroot.maximumHeight + 1000;
    }

    /// <summary>
    /// 设置相机
    /// </summary>
    public void SetUIEventSystem(EventCamera cam)
    {
        LogUtil.Debug("SetUIEventSystem camera {0}",cam);
        UICamera_is_changing = true;
        CancelInvoke("disable_UICamera_is_changing");
        Invoke("disable_UICamera_is_changing",0.1f);
        Director.Instance.SetUiEventSystem(cam);
    }

    void disable_UICamera_is_changing()
    {
        UICamera_is_changing = false;
    }

    private void AddEventListner()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_UpdateFileFinish, OnUpdateComplete);
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_SDK_ONESDK_SWITCH_ACCOUNT_SUCCESS, OnOneSdkSwitchAccountSuccess);
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_SDK_ONESDK_INIT_SUCCESS, OnOneSdkInitSuccess);
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_SDK_ONESDK_INIT_FAILED, OnOneSDKInitFail);
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_SDK_ONESDK_LOGIN_SUCCESS, OnOneSDKLoginSuccess);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_InitMainTimeBar, OnInitMainUIBar);
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_AssetbundleDownloaded, OnAssetbundleDownloaded);

        if(!EventMgr.Instance.HasEvent(ECoreEventType.EID_ProgramVersionCheck))
        {
            LoginMgr.Instance.Init();
        }    

    }
     
    public void LoginResult(string json)
    {
        Log.I ("sdk", "LoginResult {0}", json);
        EventMgr.Instance.DispatchEvent<string> (new CoreEvent<string> (1100, json));
    }

    public void RoleLoginResult(string msg)
    {
        Log.I ("sdk", "RoleLoginResult msg {0}", msg);
        LoginMgr.Instance.ProcessLoginGameServer();
    }

    public void LoginException(string msg)
    {
        Log.I ("sdk", "LoginException {0}", msg);
    }
     
    public void LogoutResult(string msg)
    {
        Log.I ("sdk", "LogoutResult {0}", msg);
        if (msg == "ok") 
        {
            ConfigMgr.Instance.InitConfig ();
            LoadGameSwitch ();
        }
    }

    public void GooglePayResult (string msg)
    {
        Log.I ("sdk", "GooglePayResult {0}", msg);
    }

    public void DenyPermission (string msg)
    {
        Log.I ("sdk", "DenyPermission {0}", msg);
        Application.Quit ();
    }

    public void NotShowPermission (string msg)
    {
        Log.I ("sdk", "NotShowPermission {0}",msg);
        Application.Quit ();
    }

    public void WebPayResult (string msg)
    {
        Log.I ("sdk", "WebPayResult {0}", msg);
    }

    public void CommentResult (string msg)
    {
        Log.I ("sdk", "CommentResult {0}", msg);
    }
     
    public void MemberCenterResult (string type)
    {
        Log.I ("sdk", "MemberCenterResult {0}", type);
    }

    public void CheckBindResult (string msg)
    {
        Log.I ("sdk", "CheckBindResult {0}", msg);
    }

    public void BindResult (string msg)
    {
        Log.I ("sdk", "BindResult {0}", msg);
    }

    public void ShareResult (string msg)
    {
        Log.I ("sdk", "ShareResult {0}", msg);
    }

    public void AfterCloseUrl (string json) 
    {
        Log.I ("sdk", "AfterCloseUrl {0}", json);
        if (string.IsNullOrEmpty (json)) 
		{
            Log.ETag ("sdk", "the json is empty");
            return;
        }
        JsonData jd = JsonMapper.ToObject (json);
        if (jd == null) 
		{
            Log.ETag ("sdk", "parse json error json  {0}", json);
            return;
        }
        if (jd.Contains ("code")) 
		{
            EventMgr.Instance.DispatchEvent (new CoreEvent<string> (470, jd["code"].ToString ()));
            return;
        }
        Log.ETag ("sdk", "json does not contains code");
    }

    private void RemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_UpdateFileFinish, OnUpdateComplete);
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_SDK_ONESDK_SWITCH_ACCOUNT_SUCCESS, OnOneSdkSwitchAccountSuccess);
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_SDK_ONESDK_INIT_SUCCESS,
                                                      OnOneSdkInitSuccess);
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_SDK_ONESDK_INIT_FAILED,
                                                      OnOneSDKInitFail);
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_SDK_ONESDK_LOGIN_SUCCESS,
                                                      OnOneSDKLoginSuccess);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_InitMainTimeBar, OnInitMainUIBar);

        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_AssetbundleDownloaded, OnAssetbundleDownloaded);
    }

    private void OnOneSdkSwitchAccountSuccess(CoreEvent<string> arg)
    {
        string uid = string.Empty;
        string token = string.Empty;
        GalveniaSDK.InitComplete = true;
        try
        {
            JsonData jd = JsonMapper.ToObject(arg.Data);
            if (jd.Contains("uid"))
            {
                uid = jd["uid"].ToString();
            }
            if (jd.Contains("token"))
            {
                token = jd["token"].ToString();
            }
            Log.I("sdk", "set onesdk user info ,uid:{0}",uid);
           
        }
        catch (Exception e)
        {
            GalveniaSDK.ReportException(e, string.Format("func:OnLoginSuccess,json parse error cause:{0},Json:{1}", e.Message, arg.Data));
        }
        RestartGame();
    }

    private void OnOneSDKLoginSuccess(CoreEvent<string> arg)
    {
        string json = arg.Data;
        JsonData d = JsonMapper.ToObject(json);
        GalveniaSDK.SetLoginResult(d);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_SDKLoginStatusChanged, 0));
        return;
    }

    private void OnOneSDKInitFail(CoreEvent<string> arg)
    {
        
    }

    private void OnOneSdkInitSuccess(CoreEvent<string> arg)
    {
        Log.I("sdk", "OneSDKInitSuccess:{0}", arg);
        GalveniaSDK.InitComplete = true;
        GalveniaSDK.Login();

        if (_socket == null)
        {
            Log.I("sdk", "send client info to server");
            var address = Instance.m_prefsCfg.LoginServerIp;
            string dns;
            AddressFamily family;
            LoginMgr.DNS_Process(Instance.m_prefsCfg.LoginServerIp, out dns, out family);
            Log.I("sdk", "ip:{0},port:{2},adres:{1}", dns, family, Instance.m_prefsCfg.LoginPort);
            _socket = new GalveniaSocket("LoginSvr",family, 1024);
			#if UNITY_ANDROID || UNITY_IPHONE
			_socket.SetAutoRelease(true);
			#endif
            EventMgr.Instance.AddEventListener<s2c_Client_Active_Response>(101025, OnVersionResponse);
            EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_Protocol, OnConnectSuccess);
            IProtocolDispatcher dispatcher = new GalveniaProtocolDispatcher();
            INetFilter protocol = new GalveniaProtocolFilter(dispatcher);
            INetFilter byteBufProtocol = new ByteBufFilter(protocol);
            GalveniaMsgProcess processor = new GalveniaMsgProcess(byteBufProtocol);
            _socket.SetMsgProcess(processor);
            _socket.BeginConnect(dns, Instance.m_prefsCfg.LoginPort);
        }
    }



    public void Enqueue(Action action, int count = 0)
    {
        for (int i = 0; i < count; i++)
        {
            _actionQueue.Enqueue(null);
        }
        _actionQueue.Enqueue(action);
    }

    public void AddUpdate(IUpdate update)
    {
        OnFixedUpdate += update.Update;
    }

    public void RemoveUpdate(IUpdate update)
    {
        OnFixedUpdate -= update.Update;
    }

    protected void FixedUpdate()
    {
        _tmp = DateTime.Now.Ticks;
        if (OnFixedUpdate != null)
        {
            OnFixedUpdate(_tmp - _curTime);
        }
        _curTime = _tmp;
    }

    private void OnConnectSuccess(CoreEvent<string> arg)
    {
        Enqueue(() =>
        {
            Log.I("sdk", "connect {0} suc", arg.Data);
            EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_Protocol, OnConnectSuccess);
            if (_socket != null)
            {
                string str = GalveniaSDK.GetClientInfo();
                Log.I("sdk","send clientInfo to server:{0}",str);
                c2s_Client_Active_Request request = new c2s_Client_Active_Request();
                request.client_info = str;
                var buffer = Serialize.GetProtocolBuffer(request);
                _socket.Send((int)message_id.MSG_ID_Client_Active_Request, buffer);
            }
            else
            {
                Log.ETag("sdk", "socket为空");
            }
        });
    }

    private void OnVersionResponse(CoreEvent<s2c_Client_Active_Response> arg)
    {
        Enqueue(() =>
        {
            EventMgr.Instance.RemoveEventListener<s2c_Client_Active_Response>(101025, OnVersionResponse);
            s2c_Client_Active_Response response = arg.Data;
            Log.DTag("net", "version validate suc,clientid:{0},release socket",response.client_id);
            _socket.ReleaseSocket();
        });
    }

    private void LoadUiStartUp()
    {
        AssetsMgr.Instance.GetAsset(delegate (List<GameObject> objs)
        {
            if(null == objs || objs.Count == 0)
            {
                Log.ETag("ui", "Load UISTartUp fail");
                return;
            }

            if (objs.Count > 0)
            {
                GameObject go = objs[0];
                int count = go.transform.childCount;
                for (int i = count - 1; i >= 0; i--)
                {
                    Transform trans = go.transform.GetChild(i);
                    trans.parent = Uiroot.transform;
                    trans.localScale = Vector3.one;
                    trans.localPosition = Vector3.zero;
                }
                go.transform.DestroyObj();
            }
            gameObject.AddComponent<TimerMgr>();
            gameObject.AddComponent<GuideMgr>();
            gameObject.AddComponent<UIMgr>();
            gameObject.AddComponent<SceneMgr>();
            gameObject.AddComponent<KindomSceneMgr>();
            gameObject.AddComponent<CitySceneMgr>();
            gameObject.AddComponent<TimeMgr>();
            gameObject.AddComponent<MarchMgr>();
            gameObject.AddComponent<ItemMgr>();
            gameObject.AddComponent<HeroMgr>();
            gameObject.AddComponent<reserveServiceMgr>();
            gameObject.AddComponent<TownHallMgr>();
            gameObject.AddComponent<ReconMgr>();
            gameObject.AddComponent<EmployBarianMgr>();
            gameObject.AddComponent<ResourceMgr>();
            gameObject.AddComponent<AllianceShopMgr>();
            gameObject.AddComponent<CommonMgr>();
            gameObject.AddComponent<MarginMgr>();
            gameObject.AddComponent<TickMgr>();
            Camera dragMapCamaer = Director.Instance.GetCamera(CameraType.KingdomCamera);
                                                              
            if (dragMapCamaer != null)
            {
                dragMapCamaer.transform.gameObject.AddComponent<CameraDrag>();    
            }
            else
            {
                Log.ETag("asset", "can not found the KingdomCamera");
            }


            Log.I("ui", "end LoadUiStartUp");
        }
        , "ui.ab", new string[]{ "UIStartUp" });
     
 
    }

    protected void MainEntry()
    {
        Director.Instance.SetCameraEnable(CameraType.MostUiCamera, true);
        Director.Instance.SetCameraEnable(CameraType.MainUiCamera, true);
        Director.Instance.SetCameraEnable(CameraType.ExtendUiCamera, true);
        Director.Instance.SetCameraEnable(CameraType.MainCamera, true);
        gameObject.AddComponent<VersionMgr>();
        Uiroot.transform.Find("OpeningView").gameObject.AddComponent<UILogin>();
        gameObject.AddComponent<AssetsMgr>();
        gameObject.AddComponent<NetMgr>();
        LoadUiStartUp();
        mAudioMgr = gameObject.AddComponent<AudioMgr>();
        if (AssetsMgr.FirstRun)
        {
            //首次启动播放背景音乐
            if (!PlayerPrefs.HasKey("Voice_M_str") || PlayerPrefs.GetInt("Voice_M_str")!=2)
            {
                Log.I("login", "GameMgr.Init PlayBGMusic:Login_BGMusic");
                mAudioMgr.PlayBgMusic("Login_BGMusic");
            }
        }
    }

    private void DelayPro()
    {
        UIMgr.SetLodingPlayStart(lodingState.ConfigLoadDone);
    }
    #region 上传日志

    /// <summary>
    /// 处理上传结果回调
    /// </summary>
    /// <param name="result"></param>
    public delegate void HandleUploadResult(string result);

    /// <summary>
    /// 设置发送的数据表单
    /// </summary>
    /// <param name="form"></param>
    /// <param name="logFileName"></param>
    /// <param name="fileConten"></param>
    /// <returns></returns>
    private bool SetWWWForm(WWWForm form, string logFileName, byte[] fileConten)
    {
        Log.D ("length {0}", fileConten.Length);
        string file = logFileName;
        form.AddBinaryData("upload", fileConten, file, "application/octet-stream");
        form.AddField("kingdom", DataMgr.CKingID.ToString ());
        form.AddField ("role_id", LoginMgr.Instance.UserId.ToString ());
        form.AddField ("session", LoginMgr.Instance.SessionKey);
        return true;
    }

    /// <summary>
    /// 发送日志文件到SVR
    /// </summary>
    /// <param name="url"></param>
    /// <param name="logFileName"></param>
    /// <param name="cb"></param>
    public IEnumerator UploadLogfile(string url, string logFileName, HandleUploadResult cb)
    {
        string uploadResult = "unkown failed";
        FileMgr.Dispose();
        using (var fs = File.OpenRead(logFileName))
        {
            int readLength = m_prefsCfg.upload_file_length;
            if (readLength >= fs.Length)
            {
                readLength = (int)fs.Length;
            }
            else
            {
                fs.Seek(fs.Length - readLength, SeekOrigin.Begin);
            }

            var content = new byte[readLength];

            fs.Read(content, 0, readLength);
            if (readLength > 0)
            {
                WWWForm form = new WWWForm();
                if (SetWWWForm(form, logFileName, content))
                {
                    WWW w = new WWW(url, form);
                    yield return w;
                    if (!string.IsNullOrEmpty(w.error))
                    {
                        uploadResult = w.error;
                    }
                    else
                    {
                        uploadResult = w.text;
                    }
                }
                else
                {
                    uploadResult = "setFunc cancel";
                }
            }
            else
            {
                uploadResult = "empty file";
            }
        }
        Log.E("upload {0} to {1} result {2}", logFileName, url, uploadResult);
        if (cb != null)
        {
            cb(uploadResult);
        }
    }
 
    public void StartUpLoadLogFile()
    {
        string url = DataMgr.Instance.UserData.LogUrl;
        string file = FileMgr.GetLogFileName();
        StartCoroutine(UploadLogfile(url, file,null));
    }

    private void SendUploadResult(string result)
    {
        s2c_upload_log_cmdresp response = new s2c_upload_log_cmdresp
        {
            result = result
        };
         
        byte[] buffer = Serialize.GetProtocolBuffer(response);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_UploadLog_cmdresp, buffer);
    }

    public void DoUploadFileCmd()
    {
        string url = DataMgr.Instance.UserData.LogUrl;
        string file = FileMgr.GetLogFileName();
        StartCoroutine(UploadLogfile(url, file, SendUploadResult));
    }
    #endregion

    public void StartGame()
    {
         
        if (_start)
        {
            Log.ETag("login", string.Format("has Send Connect {0}:{1}", m_prefsCfg.ServerIp, m_prefsCfg.LoginPort));
            return;
        }

        _start = true;
        Log.I("login", string.Format("StartGame ConnectToLoginServer {0}:{1}", m_prefsCfg.ServerIp, m_prefsCfg.LoginPort));
        LoginMgr.Instance.ConnectToLoginServer(m_prefsCfg.ServerIp, m_prefsCfg.LoginPort, LoginMgr.Instance.IpType);
		
    }


    public void RestartGame()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_GameRestart, true));
        LoginMgr.Instance.ResetName();
        // The chat store goes with the account, so the next login fetches its own history.
        ChatSytemData.Instance.Rest();
        GalveniaSDK.SendEvent("logoutRole");
        GalveniaSDK.Logout();
    }

    public void LoadGameSwitch()
    {
        I18N.ClearCache();
        UnityEngine.Application.LoadLevel("gameSwitch");
    }

    protected void OnApplicationFocus()
    {
        if (!_mIsFocus)
        {
            _mIsFocus = true;
        }
        else
        {
            _mIsFocus = false;
            if (_mIsPause)
            {
                if (_mIsFront)
                {
                    _mIsFront = false;
                }                
            }
        }
    }

    /// <summary>
    /// 游戏暂停事件
    /// </summary>
    protected void OnApplicationPause()
    {
        if (!_mIsPause)
        {
            _mIsPause = true;
        }
        else
        {
            _mIsPause = false;
            if (_mIsFocus)
            {
                if (!_mIsFront)
                {
                   _mIsFront = true;
                    if(Instance.m_isEnterGame)
                    {
                        if (GuideMgr.Instance.IsGuideing || GuideDramaMgr.IsGuideDramaing) return;
                        LoginMgr.Instance.c2s_heartbeat_request2();
                    }
                }  
            }
        }
    }

    /// <summary>
    /// 退出事件
    /// </summary>
    protected void OnApplicationQuit()
    {
        if (LoginMgr.Instance.IsConnectSuccess)
        {
            lastleaveTime = DateTimeUtil.ServerTime;
            PlayerPrefs.SetString(lastleaveTimeKey, lastleaveTime.ToString());
            PlayerPrefs.Save();
        }
        FileMgr.Dispose();
    }

    protected void Awake()
    {
        Instance = this;
        //清空弹窗提示的PlayerPrefs
        PlayerPrefs.DeleteKey("ShowPop");
        _curTime = DateTime.Now.Ticks;
        MSyncDataHandler = new SyncDataHandler();
        MNetMsgHandler = new NetMsgHandler();
        m_prefsCfg = new PrefsCfgEx();
        m_prefsCfg.InitCfg();
        LiveNessController = new UILiveController();
        ExpeditionSelectController = new UIExpeditionSelectController();
        gameObject.AddComponent<SDKMgr>();
        AddEventListner();
        AddJpush();
        FileMgr.Init();
        gameObject.AddComponent<LogFile> ();
        Uiroot = UnityEngineExtends.Find<UIRoot>("MainUICamera/UIRoot");
        FrontRoot = UnityEngineExtends.Find("MainUICamera/UIRoot/FrontRoot");
        Root = UnityEngineExtends.Find("MainUICamera/UIRoot/Root");
        Director.Instance.InitCameras();
        SetResolution();
        Application.targetFrameRate = 30;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        string lastleaveTimestr = PlayerPrefs.GetString(lastleaveTimeKey);
        if (lastleaveTimestr != string.Empty)
        {
            string str = PlayerPrefs.GetString(lastleaveTimeKey);
            lastleaveTime = ulong.Parse(str);
        }
    }

    protected void Start()
    {
        Invoke("MainEntry", 0.05f);        
    }

    protected void Update()
    {
        if (_actionQueue.Count > 0)
        {
            var action = _actionQueue.Dequeue();
            if (action != null)
            {
                action();
            }
        }
    }

    protected void OnDestroy()
    {
        //程序关闭的时候playerprefs记录是否显示过城墙提示
        PlayerPrefs.SetInt(string.Format("{0}_showCityTip", DataMgr.Instance.UserData.UserId), 0);
        RemoveEventListener();
        if (MSyncDataHandler != null)
        {
            MSyncDataHandler.Dispose();
            MSyncDataHandler = null;
        }
        if (MNetMsgHandler != null)
        {
            MNetMsgHandler.Dispose();
            MNetMsgHandler = null;
        }
        GalveniaSDK.HideFloatWindow();
    }

}
