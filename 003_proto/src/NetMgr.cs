/*
 * Connects game code to the LoginMgr connection layer as a Unity singleton component. Awake
 * publishes the instance, creates the per-feature message objects and subscribes to the
 * castle-default-id event, which OnDestroy removes. Update pumps LoginMgr every frame under a
 * static lock. Outgoing requests are wrapped in a MessagePacket and queued for the gate or login
 * server. Disconnect, reconnect and kick handlers share the ReConnectPopUp_Opend and
 * notifyNetDisconnected flags, which decide whether a spinner or a dialog is shown and lead to a
 * game restart through Kick_OnCallback.
 */
using System;
using System.Collections.Generic;
using proto;
using proto.new_message;
using UnityEngine;

public class NetMgr : MonoBehaviour
{
    public bool IsSendFirstInfo = false;
    internal bool IsLoadUrl;
    /// <summary>
    /// Set while a reconnect or kick dialog is up, so a second reason-0 kick does not open another
    /// dialog; cleared by Reset and Kick_OnCallback.
    /// </summary>
    public bool ReConnectPopUp_Opend = false;

    /// <summary>
    /// Static, so the lock is shared by every NetMgr instance, not just this one.
    /// </summary>
    private static readonly object locker = new object();

    /// <summary>
    /// Becomes true on the first in-game disconnect, so later OnNetDisConnected calls skip
    /// reopening the spinner and resending NetWorkState 0; AfterConnectGateServer and Reset clear
    /// it.
    /// </summary>
    private bool notifyNetDisconnected = false;

    /// <summary>
    /// The shown code writes this only in InteractionTimeOnCallback, setting it to Closed.
    /// </summary>
    public NetWorkState State;

    public static NetMgr Instance { get; private set; }

    public UIMsgCastle UINetCastleMsg { get; private set; }
    public UIMsgAlliance UINetAlliaceMsg { get; private set; }
    public UIMsgMagic UINetMagicMsg { get; private set; }
    public UIMsgEmailNew UINetEmailMsgNew { get; private set; }
    public UIMsgTask UINetMsgTask { get; private set; }
    public UIMsgLogin UINetMsgLogin { get; private set; }

    public UIMsgAllianceCastle NetMsgAllianceCastle { get; private set; }

    public UIMsgActivity UIMsgActivity { get; private set; }

    private readonly ActivityManager _activityManager = new ActivityManager();

    public ActivityManager UIActivityManager { get { return _activityManager; } }

    protected void Awake()
    {
        // Other methods reach the handlers through NetMgr.Instance, so they rely on this
        // assignment; if Awake runs again, the newest component replaces it.
        Instance = this;

        UINetCastleMsg = new UIMsgCastle();
        UINetAlliaceMsg = new UIMsgAlliance();
        UINetMagicMsg = new UIMsgMagic();
        UINetMsgTask = new UIMsgTask();
        UINetMsgLogin = new UIMsgLogin();

        NetMsgAllianceCastle = new UIMsgAllianceCastle();
        UINetEmailMsgNew = new UIMsgEmailNew();

        UIMsgActivity = new UIMsgActivity();

        // Paired with the RemoveEventListener in OnDestroy, so the handler is not left registered
        // after this object is destroyed.
        EventMgr.Instance.AddEventListener<bool>(EventMgrEventType.EventMgrEventType_SetCastleDefaultId, OnSetCastleDefaultId);
    }

    /// <summary>
    /// Clears login state, the server time tick and both dialog flags, so the next session starts
    /// without stale reconnect state.
    /// </summary>
    void Reset()
    {
        LoginMgr.Instance.Reset();

        DateTimeUtil.ServerTimeTick = 0f;

        this.ReConnectPopUp_Opend = false;

        this.notifyNetDisconnected = false;
    }

    protected void Start()
    {
        LoginMgr.Instance.InitDeviceName();
    }

    protected void OnDestroy()
    {
        LoginMgr.Instance.Dispose();
        EventMgr.Instance.RemoveEventListener<bool>(EventMgrEventType.EventMgrEventType_SetCastleDefaultId, OnSetCastleDefaultId);
    }




    public void OnNetReConnectSucceed()
    {
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventMgrEventType.EventMgrEventType_NetReConnectSucceed, 1));
        // Sets previousLandId to -1 before the switch-city request is sent again for the current
        // castle; the flag passed tells the request whether the city scene is active.
        NetMgr.Instance.UINetCastleMsg.previousLandId = -1;

		NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(DataMgr.CCastleGuid, SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City, true);

        ChatSytemData.Instance.Send_Chat_History_Request();
        LimitActivitiesData.Instance.LimitActivitiesInfoRequest();
        DataMgr.Instance.GetPlayerAttr();
		
        Log.W("OnNetReConnectSucceed()");
    }

    /// <summary>
    /// Returns false when a forced guide or drama is running. In that case it gives up
    /// reconnecting: it zeroes ReconnectGameserver, closes the gate connection and shows a dialog
    /// whose confirm restarts the game. Otherwise it returns true.
    /// </summary>
    public bool OnNetDisConnected()
    {
        Log.DTag("net", "OnNetDisConnected()");
        
        if ((GuideMgr.Instance != null && GuideMgr.Instance.IsGuideing && GuideMgr.Instance.InForceGuild()) ||
           (GuideDramaMgr.IsGuideDramaing && !GuideMgr.Instance.IsGuideing))
        {
            LoginMgr.Instance.ReconnectGameserver = 0;
            LoginMgr.Instance.CloseServerConnection(ServerType.GateServer);
            //弹出断线重连提示
            this.ReConnectPopUp_Opend = true;
            this.notifyNetDisconnected = false;
            GuideMgr.Instance.StopGuilde(false);
            Log.DTag("net", "关闭转圈");
            UIMgr.Instance.Close(EUIPage.UI_Popup);
            UIMgr.Instance.PopupDialog(InteractionTimeOnCallback, I18N.T("btn_error_3"), I18N.T("btn_error_1"), I18N.T("btn_error_4"));
            return false;
        }

        // A guide that is not forced is just stopped, and normal disconnect handling goes on.
        if (GuideMgr.Instance.IsGuideing && !GuideMgr.Instance.InForceGuild())
        {
            GuideMgr.Instance.StopGuilde(false);
        }

        NetMgr.Instance.UINetCastleMsg.isSend_TrainOrTrap_Request = false;
        // Only the first disconnect after entering the game swaps the spinner and broadcasts
        // NetWorkState 0; repeat calls only reset isSend_TrainOrTrap_Request.
        if (GameMgr.Instance.m_isEnterGame && !this.notifyNetDisconnected)
        {
            Log.DTag("net", "关闭转圈");
            UIMgr.Instance.Close(EUIPage.UI_Popup);
            Log.DTag("net", "开启转圈");
            UIMgr.Instance.Open(EUIPage.UI_Popup);
            this.notifyNetDisconnected = true;
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventMgrEventType.EventMgrEventType_NetWorkState, 0));
            NetMgr.Instance.UINetCastleMsg.isUnlock = false;
        }
        return true;
    }


    protected void Update()
    {
        lock (locker)
        {
            // Time.deltaTime is passed in, so LoginMgr advances by frame time rather than
            // wall-clock time.
            LoginMgr.Instance.Update(Time.deltaTime);
        }
    }

    public void AfterConnectGateServer()
    {
        Log.DTag("net", "Send HeartBeat");
        var time = NetUsefulTool.ConvertDateTimeInt(DateTime.Now);
        // The heartbeat is queued before the gate login request, and the spinner is closed only
        // after both are queued.
        LoginMgr.Instance.c2s_heartbeat_request(time);
        UIMgr.SetLodingPlayStart(lodingState.ConnectServier);
        Log.I("login", "Gate服务器连接成功,登录Gate服务器");
        LoginMgr.Instance.Build_LoginGameServ_Request();
        Log.DTag("net", "关闭转圈");
        UIMgr.Instance.Close(EUIPage.UI_Popup);
        // Being already in game means this connect is a reconnect, so state is refreshed through
        // OnNetReConnectSucceed.
        if (GameMgr.Instance.m_isEnterGame)
        {
            this.notifyNetDisconnected = false;
            NetMgr.Instance.OnNetReConnectSucceed();
        }
    }

    public void SendMessageToGameSvr(int proid, byte[] msgbody, NetCall nc, int headMsg)
    {
        var msg = new MessagePacket(proid, msgbody, nc);
        // The module id is truncated to 16 bits, so a headMsg of 70000 becomes 4464.
        msg.nModuleId = (ushort)headMsg;
        Log.I("proto", "<color=gray>req:{0},id:{1}</color>", ((proto.new_message.message_id)msg.protocolID).ToString(), msg.protocolID);
        LoginMgr.Instance.AppendSendQueue(ServerType.GateServer, msg);
    }

    public void SendMessageToGameSvr(int proid, byte[] msgbody, NetCall nc = null)
    {
        var msg = new MessagePacket(proid, msgbody, nc);
        Log.I("net", "<color=381600ff>req:{0},id:{1}</color>", ((proto.new_message.message_id)msg.protocolID).ToString(), msg.protocolID);
        LoginMgr.Instance.AppendSendQueue(ServerType.GateServer, msg);
    }

    public void SendMessageToLoginSvr(int proid, byte[] msgbody, NetCall nc)
    {
        var msg = new MessagePacket(proid, msgbody, nc);
        Log.I("proto", "<color=381600ff>req:{0},id:{1}</color>", ((proto.new_message.message_id)msg.protocolID).ToString(), msg.protocolID);
        // Only login-server sends are guarded: an exception is reported through the SDK and
        // swallowed, while gate sends let exceptions propagate.
        try
        {
            LoginMgr.Instance.AppendSendQueue(ServerType.LoginServer, msg);
        }
        catch (Exception ee)
        {
            GalveniaSDK.ReportException(ee, string.Format("SendMsg LoginServer {0},id:{1},msg:{2}", ((proto.new_message.message_id)msg.protocolID).ToString(), msg.protocolID, ee.Message));
        }
    }

    public void InteractionTimeOnCallback()
    {
        // Confirm action of the forced-guide disconnect dialog.
        State = NetWorkState.Closed;
        Kick_OnCallback();
    }

    public void DelayPro()
    {
        // The cached package list is emptied before the coroutine reloads it.
        if (ChargeGiftListMsg._packages != null)
        {
            ChargeGiftListMsg._packages.Clear();
        }

        StartCoroutine(ChargeGiftListMsg.LoadPackages(null));

        SendMobileData();
    }

    void OnSetCastleDefaultId(CoreEvent<bool> arg)
    {
        // Only a false event value triggers the attribute request.
        if (arg.Data == true)
            return;

        ReqHasGuide();
    }

    void ReqHasGuide()
    {
        // A zero castle id is logged, but the request is still sent.
        if (DataMgr.CCastleGuid == 0)
        {
            Log.ETag("casle", "c2s_attr_request 请求参数的cityid 为 0");
        }
        SendAttrRequest(DataMgr.CCastleGuid, DataMgr.Instance.UserData.UserId, 0, new int[] { (int)proto.new_message.character_attr.ATTR_POPULATION_GROWTH_RANGE, (int)proto.new_message.character_attr.ATTR_WOOD_INC_SPEED });
    }

    public void SendAttrRequest(int cityId, int userId, uint heroId, int[] attList)
    {
        c2s_attr_request req = new c2s_attr_request();
        req.city_id = (uint)cityId;
        req.user_id = (uint)userId;
        // A heroId of 0 leaves hero_id unset; a negative cityId or userId wraps around when cast
        // to uint.
        if (heroId > 0)
        {
            req.hero_id = heroId;
        }
        req.Attr.AddRange(attList);
        this.SendMessageToGameSvr((int)message_id.MSG_ID_attr_request, Serialize.GetProtocolBuffer<c2s_attr_request>(req), null);
    }

    public void Login_Kick_Notify(byte[] msg)
    {
        proto.new_message.s2c_login_kick_notify notify = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_login_kick_notify>(msg);
        uint reason = notify.reason;
        // Reason 0 shows a single dialog, reason 1 restarts at once, and any other value is only
        // logged.
        if (reason == 0)
        {
            if (ReConnectPopUp_Opend == false)
            {
                ReConnectPopUp_Opend = true;
                // The guide root is hidden so the guide does not stay active over the kick dialog.
                GameObject obj = GuideMgr.Instance.GuideRoot.gameObject;
                obj.gameObject.SetActive(false);
                Reset();
                UIMgr.Instance.PopupDialog(Kick_OnCallback, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_53"));
            }
        }
        else if (reason == 1)
        {
            GameMgr.Instance.RestartGame();
        }
        else
        {
            Log.ETag("login", "unkown reason {0}", reason);
        }
    }

    void Kick_OnCallback()
    {
        Reset();
        ReConnectPopUp_Opend = false;

        // Unity's bool conversion on the object skips the restart when no GuideDramaAmendMgr is
        // alive.
        if(GuideDramaAmendMgr.Instance)
            GuideDramaAmendMgr.Instance.Restart();

        GameMgr.Instance.RestartGame();
    }

    public void ReqConfig(string type)
    {
        c2s_get_config_request c = new c2s_get_config_request();
        c.type = type;
        var p = Serialize.GetProtocolBuffer(c);
        this.SendMessageToGameSvr((int)message_id.MSG_ID_get_config_request, p, null);
    }

    void SendMobileData()
    {
        // Without a valid SDK, no mobile data request is sent.
        if (GalveniaSDK.IsSdkValid())
        {
            proto.new_message.c2s_mobile_data_request c = GalveniaSDK.GetMobileRequest(LoginMgr.Instance.UserId);
            var p = Serialize.GetProtocolBuffer(c);
            this.SendMessageToGameSvr((int)message_id.MSG_ID_Mobile_Data_Request, p, null);
        }
    }

    #region 重置账号
    public void Recreate_Role_Request()
    {
        Log.I("login", "重置账号请求");
        proto.new_message.c2s_recreate_role_request m2s = new c2s_recreate_role_request();
        m2s.user_id = (uint)DataMgr.Instance.UserData.UserId;
        var p = Serialize.GetProtocolBuffer(m2s);

        // Local chat and interior data are cleared after the request is serialized but before it
        // is queued.
        RestMore();

        this.SendMessageToGameSvr((int)message_id.MSG_ID_Recreate_Role_Request, p, null);
    }

    void RestMore()
    {
        ChatSytemData.Instance.Rest();
        Dictionary<string, Dictionary<string, string>> noviceSceneDic = ConfigMgr.Instance.getTable("city_interior");
        List<string> noviceSceneList = new List<string>(noviceSceneDic.Keys);

        for(int i =0; i < noviceSceneList.Count; i++)
        {
            // The row key and user id are joined with no separator, so row "101" and user 55 give
            // "funKey_10155".
            string key = string.Format("funKey_{0}{1}", noviceSceneList[i], DataMgr.Instance.UserData.UserId);

            if(PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }
        }
    }
    #endregion
}
