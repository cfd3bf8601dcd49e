using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using System.Net.Sockets;
using Galvenia;

/************************************************************************/
/*  登陆管理器                                                                    */
/************************************************************************/

public class LoginMgr : IDisposable
{
    public static readonly LoginMgr Instance = new LoginMgr();

    public string UserName = string.Empty;
    public int UserId { get; private set; }
    uint _kingdom;
    public string SessionKey { get; private set; }
    public string GateServerIp { get; private set; }

    int _gateServerPort;
    public AddressFamily IpType = AddressFamily.InterNetwork;
    
    internal ulong RegTime;
    internal ulong LastLoginTime;

    string _deviceName;
    bool _loginServerDnsSucceed;
    bool _gameServerDnsSucceed;
    bool _isReconnectServer;
    public int ReconnectGameserver;

    SocketConnect _loginServerConnect;
    SocketConnect _gameServerConnect;
    public bool IsLoginServerConnect;
    const int TorrentCount = 2;
    string _name = string.Empty;

    //心跳包
    ulong _heartBeatfreq = 4;
    public bool IsAuthPass;
    bool _hasCallHeartBeat = false;
    public long SendHeartBeatCount = 0;
    int ReconnectGameserverTimes = 4;
    private bool _hasShowPop = false;

    public LoginMgr()
    {
        Init();
    }
    public void Init()
    {
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_ProgramVersionCheck, OnProgramVersionCheck);
    }

    public void ResetName()
    {
        _name = string.Empty;
    }

    int BuildType()
    {
#if UNITY_IPHONE
        return 1;
#else
        return 0;
#endif
    }

    string GetName(int type)
    {
        if (!string.IsNullOrEmpty(_name))
        {
            return _name;
        }
        Debug.Log("获取用户名:" + UserName + ",type:" + type);
        string name = string.Empty;
        switch (type)
        {
            case 0:
                if (UserName == string.Empty)
                {
                    name = _deviceName;
                }
                else
                {
                    name = UserName;
                }
                break;
            case 1:
                name = "平台账户";
                break;
        }
        Debug.Log("最终的用户名:" + name);
        _name = name;
        return name;
    }

    void OnProgramVersionCheck(CoreEvent<bool> arg)
    {
        if (arg.Data)
        {
            ReqVersion();
        }
    }

    public void Dispose()
    {
        if (_gameServerConnect != null)
        {
            _gameServerConnect.CloseConnection();
        }
        if (_loginServerConnect != null)
        {
            _loginServerConnect.CloseConnection();
        }
        _gameServerConnect = null;
        _loginServerConnect = null;
        // The heartbeat coroutine ends with the NetMgr being destroyed; the next login starts it again.
        _hasCallHeartBeat = false;
        Reset();
    }

    public bool IsConnectSuccess
    {
        get
        {
            if (_loginServerConnect == null)
            {
                return false;
            }
            if (_gameServerConnect == null)
            {
                return false;
            }
            if (!_loginServerConnect.Connected && !_gameServerConnect.Connected)
            {
                return false;
            }
            return true;
        }
    }

    public void InitDeviceName()
    {
        ReconnectGameserver = ReconnectGameserverTimes;
        if (!PlayerPrefs.HasKey("devicename"))
        {
            PlayerPrefs.SetString("devicename", Guid.NewGuid().ToString());
        }
        _deviceName = PlayerPrefs.GetString("devicename");
        UserName = GameMgr.Instance.m_prefsCfg.LoginUserName;
    }

    //重置数据
    public void Reset()
    {
        _heartBeatfreq = 4;
        _isReconnectServer = false;
        IpType = AddressFamily.InterNetwork;
        _loginServerDnsSucceed = false;
        _gameServerDnsSucceed = false;
        IsLoginServerConnect = false;
        UserId = 0;
        _kingdom = 0;
        SessionKey = string.Empty;
        GateServerIp = string.Empty;
        _gateServerPort = 0;
        ReconnectGameserver = ReconnectGameserverTimes;
        Log.W("Reset()  reconnectGameserver: {0}", ReconnectGameserver);
    }

    public void ReqBuildVersion()
    {
        Log.I("sdk", "android need checkApkVersion");

        GalveniaSDK.ContinueGame();
    }

    void ReqVersion()
    {
        c2s_version_request req = new c2s_version_request();
        req.version = 1000;
        req.client_info = GalveniaSDK.GetClientInfo();
        var body = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToLoginSvr((int)message_id.MSG_ID_Version_Request, body, RespVersion);
    }

    void RespVersion(byte[] msg)
    {
        s2c_version_response resp = Serialize.Gamelogic_Deserialize<s2c_version_response>(msg);

        //正确响应
        if (resp.error_code == 0)
        {
            string challenge = resp.challenge;
            Log.I("login", "版本验证成功,登录登录服务器");
            Build_Login_RequestEx(challenge);
        }
        else
        {
            //错误响应
            Log.ETag("login", "版本验证失败,关闭心跳包,弹出界面,错误码:{0}", resp.error_code);
            if (resp.error_code == 11)
            {
                //iOS 需要提示
                UIMgr.Instance.PopupDialog(() =>
                {
                    Application.OpenURL(resp.challenge);
                },
                I18N.T("alliance_administration_11_1"),
                I18N.T("research_16"),
                I18N.T("prompt_info_51"));   //退出游戏
            }
            else
            {
                //安卓需要提示
                UIMgr.Instance.PopupDialog(NetMgr.Instance.InteractionTimeOnCallback,
                    I18N.T("alliance_administration_11_1"),
                    I18N.T("research_16"),
                    I18N.T("prompt_info_51"));   //退出游戏
            }
            
        }
    }

    public void c2s_heartbeat_request2()
    {
        Log.W("c2s_heartbeat_request2");
        UIMgr.Instance.OpenReqBlock();
        c2s_heartbeat_request req = new c2s_heartbeat_request();
        req.local_time = NetUsefulTool.ConvertDateTimeInt(DateTime.Now);
        req.extend = "{}";
        var body = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_HeartBeat_Request, body, s2c_heartbeat_response2);
    }

    void s2c_heartbeat_response2(byte[] msg)
    {
        Log.W("s2c_heartbeat_response2");
        UIMgr.Instance.CloseReqBlock();
        s2c_heartbeat_response resp = Serialize.Gamelogic_Deserialize<s2c_heartbeat_response>(msg);
        DateTimeUtil.ParseTime(resp);
    }

    static protected bool GetIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
    {
        var flag = true;
        newServerIp = serverIp;
        mIPType = AddressFamily.InterNetwork;
        Log.W("Func GetIPType newServerIp=" + newServerIp);
        Log.W("Func GetIPType mIPType=" + mIPType.ToString());
        return flag;
    }



    //发送账户登陆请求
    public void Build_Login_RequestEx(string challenge)
    {
        c2s_login_requestEx req = new c2s_login_requestEx();
        req.type = (uint)BuildType();
        if (!GalveniaSDK.IsSdkValid())
        {
            req.name = GetName(BuildType());
            req.password = JalleMex.galvenia_MD5.MD5(JalleMex.galvenia_MD5.MD5(GetName(BuildType())) + challenge);
            req.platform = "galvenia";
            req.reserve = "{}";
        }
        else
        {
            var u = GalveniaSDK.SdkUser.Instance;
            if (u != null)
            {
                req.name = u.UserId;
                req.password = u.Token;
                req.platform = "ralvilor";
                req.reserve = u.TimeStamp;
            }
            else
            {
                Log.ETag("sdk", "用户信息不合法");
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_UserAccountInvalid, string.Empty));
                return;
            }
        }
        Log.I("login", "登录登录服务器,用户名:{0},平台:{1},reserve:{2}", req.name, req.platform, req.reserve);
        PlayerPrefs.SetString("username", req.name);
        var body = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToLoginSvr((int)message_id.MSG_ID_Login_RequestEx, body, Login_ResponseEx);
        IsAuthPass = false;
    }

    //收到登陆回复，开始连接game服务器
    void Login_ResponseEx(byte[] msg)
    {
        s2c_login_responseEx resp = Serialize.Gamelogic_Deserialize<s2c_login_responseEx>(msg);

        if (resp.error_code == 0)		//消息回复(心跳包，任何回复包)到达后即认为服务器已经就绪。发送消息将不在需要等待服务器回复。
        {
            Log.I("login", "登录登录服务器成功,用户id:{0},王国Id:{1},网关服务器Ip:{2},网关服务器端口:{3}", resp.user_id, resp.kingdom, resp.sever_ip, resp.sever_port);
            IsAuthPass = true;
            UserId = resp.user_id;
            GameMgr.Instance.m_playerprefsCfg = new PlayerPrefsCfg(UserId);
            _kingdom = resp.kingdom;
            DataMgr.CKingID = (int)resp.kingdom;
            SessionKey = resp.session_key;
            GateServerIp = resp.sever_ip;
            _gateServerPort = resp.sever_port;
            PlayerPrefs.SetString("ip", GateServerIp);
            LastLoginTime = resp.last_login_time;
            Log.I("logic", "上次登录时间:{0}", DateTimeUtil.GetServerTime(LastLoginTime + string.Empty).ToString("yyyy-MM-dd HH:mm:ss"));
            
            RegTime = resp.reg_time;
            LitJson.JsonData result = LitJson.JsonMapper.ToObject(resp.reserve);
            DataMgr.CKing_Name = result["kingdom_name"].ToString();
            if (!_isReconnectServer)
            {
                Log.I("login", "开始连接GateServer");
                ConnectToGameServer();
            }
            else
            {
                Log.I("login", "重新连接GateServer");
                ReconnectGameServer();
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<Int32>(ECoreEventType.EID_DelayOpenUI, 1));
            
          }
        else
        {
            Log.ETag("login", "登录登录服务器失败,关闭心跳包,错误码:{0}", resp.error_code);
            if (resp.error_code == 16)
            {
                UIMgr.Instance.OpenWithString(EUIPage.UI_Maintenance, resp.reserve);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(GameMgr.Instance.RestartGame, resp.error_code);
            }
        }
    }

    //发送获取角色信息请求
    public void Build_LoginGameServ_Request()
    {
        c2s_login_game_request req = new c2s_login_game_request();
        req.user_id = (uint)UserId;
        req.kingdom = _kingdom;
        req.session_key = SessionKey;
        if (!GalveniaSDK.IsSdkValid())
        {
            req.name = GetName(BuildType());
        }
        else
        {
            var u = GalveniaSDK.SdkUser.Instance;
            if (u != null)
            {
                req.name = u.UserId;
            }
            else
            {
                Log.ETag("sdk", "用户信息不合法");
                EventMgr.Instance.DispatchEvent(new CoreEvent<string>(ECoreEventType.EID_UserAccountInvalid, string.Empty));
                return;
            }
        }
        var body = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Login_Game_Request, body, LoginGameServ_Response);
    }

    void LoginGameServ_Response(byte[] msg)
    {
        s2c_login_game_response resp = Serialize.Gamelogic_Deserialize<s2c_login_game_response>(msg);

        if (resp.error_code == 0)
        {
             ProcessLoginGameServer();         
        }
        else
        {
            SessionKey = String.Empty;

            Log.ETag("login", "登陆GateServer失败！错误代码:" + resp.error_code);
            UIMgr.Instance.PopupServerErrorDialog(GameMgr.Instance.RestartGame, resp.error_code);

        }
    }

    public void ProcessLoginGameServer()
    {
        Log.I("login", "登陆GateServer成功");

        NetMgr.Instance.ReqConfig("role_cfg");
        NetMgr.Instance.ReqConfig("push_cfg");
        GuideMgr.Instance.ReqGuideList();

        //发送心跳包
        c2s_heartbeat_request(NetUsefulTool.ConvertDateTimeInt(DateTime.Now));

        if (!GameMgr.Instance.m_isEnterGame)//第一次游戏时候请求角色信息，如果有账号存在直接发送login_game消息
        {
            Log.I("login", "第一次进游戏，请求角色信息");
            DataMgr.Instance.HasSendReqGuide = false;
            DataMgr.Instance.UserData.SetUserId(0);
            NetMgr.Instance.UINetCastleMsg.ReqPlayerInfo(0);
        }
        else
        {
            Log.I("login", "非第一次进入游戏");
        }

        ReconnectGameserver = ReconnectGameserverTimes;
    }

    //获取连接到的服务器
    public SocketConnect GetSocketConnect(ServerType type)
    {
        switch (type)
        {
            case ServerType.GateServer:
                {
                    return _gameServerConnect;
                }
            case ServerType.LoginServer:
                {
                    return _loginServerConnect;
                }
            default:
                {
                    Log.ETag("login", "unkown serverType {0}", type);
                    return null;
                }
        }
    }

    //断开服务器
    public bool CloseServerConnection(ServerType type)
    {
        var isSuccess = false;
        var sc = GetSocketConnect(type);
        if (sc == null)
        {
            //需要清理的只是连接GateServer的Socket,因为连接LoginServer的Socket已经被清理了

        }
        else
        {
            sc.CloseConnection();
            isSuccess = true;
        }

        return isSuccess;
    }

    //正常更新
    public void Update(float deltaTime)
    {
        if (_gameServerConnect != null)
        {
            _gameServerConnect.Update(Time.deltaTime);
        }

        if (_loginServerConnect != null)
        {
            _loginServerConnect.Update(Time.deltaTime);
        }
    }

    //重新连接服务器
    public void ReconnectServer(int delay = 0)
    {
        Log.W("ReconnectServer()");
        _isReconnectServer = true;
        IsLoginServerConnect = true;//先登录的登录服务器

        if (_gameServerConnect != null)
        {
            _gameServerConnect.CloseConnection();
        }

        Log.W("Reconnect LoginServer !!");
        CloseServerConnection(ServerType.LoginServer);

                if (!_loginServerDnsSucceed)
                {
                    string ip;
                    AddressFamily type;
                    _loginServerDnsSucceed = DNS_Process(GameMgr.Instance.m_prefsCfg.ServerIp, out ip, out type);
                    _loginServerConnect.SetNetInfo(ip, GameMgr.Instance.m_prefsCfg.LoginPort, type);
                }


                _loginServerConnect.BuildSocket();
                _loginServerConnect.ReConnect(delay);


    }

    public static bool DNS_Process(string serverDns, out string serverIp, out AddressFamily iPType)
    {
        serverIp = serverDns;
        iPType = AddressFamily.InterNetwork;
        return true;
    }

    //开始连接boss_login_server
    public void ConnectToLoginServer(string ip, int port, AddressFamily ipType)
    {
        Log.I("net", "before dns parse ip:{0}", ip);
        string serverIP;
        AddressFamily iPType;
        _loginServerDnsSucceed = DNS_Process(ip, out serverIP, out iPType);
        Log.I("net", "after dns parse ip:{0},IpType:{1}", serverIP, iPType);

        _loginServerConnect = new SocketConnect("LoginSvr", serverIP, GameMgr.Instance.m_prefsCfg.LoginPort, iPType);
        IsLoginServerConnect = true;

        _loginServerConnect.StartConnect();
       
        NetMgr.Instance.StartCoroutine(HeartBeat());
    }


    //开始连接GameServer
    public void ConnectToGameServer()
    {
        IsLoginServerConnect = false;
        _loginServerConnect.CloseConnection();
        if (GateServerIp != String.Empty && _gateServerPort != 0)
        {
            _gameServerConnect = CreateGameServerConnect();
            _gameServerConnect.StartConnect();
        }
        else
        {
            Log.ETag("login", "未获取到游戏服务器地址或端口");
        }
    }

    SocketConnect CreateGameServerConnect()
    {
        Log.DTag("net", "DNS解析前IP:{0}", GateServerIp);
        string ip;
        AddressFamily type;
        _gameServerDnsSucceed = DNS_Process(GateServerIp, out ip, out type);
        Log.DTag("net", "DNS解析后IP:{0},Type:{1}", ip, IpType);
        _gameServerConnect = new SocketConnect("GameSvr", ip, _gateServerPort, type);
        return _gameServerConnect;
    }

    //开始重新连接game_server
    public void ReconnectGameServer(int delay = 0)
    {
        if (_loginServerConnect != null)
            _loginServerConnect.CloseConnection();
        IsLoginServerConnect = false;
        if (_gameServerConnect == null)
        {
            _gameServerConnect = CreateGameServerConnect();
            _gameServerConnect.ReConnect(delay);
            return;
        }

        Log.W("Reconnect gameServer !!");
        if (!_gameServerDnsSucceed)
        {
            string ip;
            AddressFamily type;
            _gameServerDnsSucceed = DNS_Process(GateServerIp, out ip, out type);
            _gameServerConnect.SetNetInfo(ip, _gateServerPort, type);
        }


        _gameServerConnect.CloseConnection();
        _gameServerConnect.BuildSocket();
        _gameServerConnect.ReConnect(delay);
    }

    //添加消息到发送队列
    public void AppendSendQueue(ServerType type, MessagePacket mp)
    {
        var sc = GetSocketConnect(type);
        if (sc == null)
        {
            Log.ETag("login", "GetSocketConnect fail type {0}", type);
            return;
        }

        if (!sc.Connected)
        {
            Log.ETag("login", "connected is false {0}", type);
            return;
        }

        sc.AppendSendQueue(mp);
    }

    //如果服务器没有响应心跳包信息，那么意味着网路出问题，此时需要让用户重新登录，断线重连
    IEnumerator HeartBeat()
    {
        if (_hasCallHeartBeat)
        {
            Log.ETag("login", "_hasCallHeartBeat");
            yield break;
        }
        _hasCallHeartBeat = true;
        while (true)
        {
            if (_gameServerConnect == null || !_gameServerConnect.Connected)
            {
                yield return new WaitForSeconds(0.5f);
                continue;
            }
            var curTime = NetUsefulTool.ConvertDateTimeInt(DateTime.Now);
            if (curTime - _gameServerConnect.LastRecvTimeTick > _heartBeatfreq)
            {
                c2s_heartbeat_request(curTime);
            }
            yield return new WaitForSeconds(_heartBeatfreq);
        }
    }

    bool CheckHeart()
    {
        if (SendHeartBeatCount >= TorrentCount)
        {
            return false;
        }
        return true;
    }

    //发送当前毫秒时间
    public void c2s_heartbeat_request(ulong localTime)
    {
        if (!CheckHeart())
        {
            Log.ETag("net", "net fail SendHeartBeatCount {0}", SendHeartBeatCount);
            if (!_hasShowPop)
            {
                _hasShowPop = true;
                UIMgr.Instance.PopupDialog(() =>
                {
                    SendHeartBeatCount = 0;
                    _hasShowPop = false;
                    NetMgr.Instance.InteractionTimeOnCallback();
                },                    
                I18N.T("btn_error_3"),
                I18N.T("btn_error_1"),
                I18N.T("btn_error_4"));
            }
            return;
        }
        c2s_heartbeat_request req = new c2s_heartbeat_request();
        req.local_time = localTime;
        req.extend = "{}";
        var body = Serialize.GetProtocolBuffer(req);
        ++SendHeartBeatCount;
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_HeartBeat_Request, body, s2c_heartbeat_response);
    }

    //气球计算服务端与本地时间延迟
    void s2c_heartbeat_response(byte[] msg)
    {
        s2c_heartbeat_response resp = Serialize.Gamelogic_Deserialize<s2c_heartbeat_response>(msg);
        SendHeartBeatCount = 0;
        DateTimeUtil.ParseTime(resp);
    }
}
