/*
 * Client-side message layer for castle play on the game server. Each Send/Req method fills a
 * protobuf request, serializes it with Serialize.GetProtocolBuffer and hands it to NetMgr, usually
 * with one of this class's response methods as callback. Each response method deserializes the
 * payload, checks the error code, then updates DataMgr, CitySceneMgr or UIMgr state and raises
 * events; a failure code usually goes to the server error dialog. Login runs as a chain:
 * RespPlayerInfo, ReqCastleInfoOnLogin, RespCastleInfoOnLogin, ReqCastleRes, RespCastleRes, which
 * calls lastRequest and then sends the tile request. Instance fields carry state from a request to
 * its reply, such as busy guards, the castle query type, pending map-point bars and treatment
 * totals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using proto.new_message;

/// <summary>
/// A plain class rather than a MonoBehaviour; other code reaches it as
/// NetMgr.Instance.UINetCastleMsg, as the march request loop below does. Its response methods run
/// when replies arrive, so instance fields set by a Send method are read later by the matching
/// reply.
/// </summary>
public class UIMsgCastle
{
    /// <summary>
    /// Starts true so that the first lastRequest call sends the login request and clears it. After
    /// that it is false for good. GetTileBuild_Response reads it to decide whether to draw the
    /// building view.
    /// </summary>
    public bool isLoginMsg = true;
    public bool isAlliHelpSpeed;
    private uint tempCityID;
    private ulong tempMarchID;
    /// <summary>
    /// Holds map-point detail requests that are still waiting, keyed by target grid cell.
    /// Send_Resource_DetailInfo_Request adds an entry and Resource_DetailInfo_Response removes it.
    /// Two marches aimed at the same cell share one key, so the later bar replaces the earlier one
    /// and only that bar gets the reply.
    /// </summary>
    private readonly Dictionary<Vctor2, BaseBar> _dicBarInfos = new Dictionary<Vctor2, BaseBar>();
    /// <summary>
    /// Holds the sum of wounded counts sent in the latest treatment request for each building
    /// position. Treat_Army_Response looks it up by the pos_index the server echoes back. A new
    /// request for the same position overwrites the old sum.
    /// </summary>
    private readonly Dictionary<int, int> _treatSum = new Dictionary<int, int>();
    /// <summary>
    /// Carries the isInCity argument from Send_Switch_City_Request over to Switch_City_Response,
    /// which passes it to SwitchCityView.
    /// </summary>
    private bool _changeInCity;
    /// <summary>
    /// Chooses which event RespCastleInfo raises for another player's castles: 1, 2 and 3 map to
    /// three events and 0 raises none. Only one value is stored, so a reply is read with whatever
    /// type the most recent ReqCastleInfo set.
    /// </summary>
    private int _mType;
    /// <summary>
    /// Set to false when the technology list arrives; nothing in this class reads it.
    /// </summary>
    public bool showPop = true;
    /// <summary>
    /// Busy flag for troop and trap training. Send_TrainOrTrap_Request sets it and returns at once
    /// if it is already set. Creat_TrainTrap_Response clears it before anything else, so a failed
    /// reply also releases it.
    /// </summary>
    public bool isSend_TrainOrTrap_Request;
    /// <summary>
    /// One busy flag shared by land unlocking and instant completion. Each request sets it and each
    /// of their responses clears it, so while either request is waiting, both send methods return
    /// without sending.
    /// </summary>
    public bool isUnlock ;
	/// <summary>
	/// Resource bonus breakdowns per city id, with one entry for each Res_Type. The dictionary is
	/// created on the first bonus reply and each list grows as new types arrive.
	/// </summary>
	public Dictionary<int,List<Res_Data>> ResDatas;
    /// <summary>
    /// The last reward config id that was requested. Only Send_Get_RewardInfo_Request writes it, so
    /// asking again for the same id is ignored until a different id has been requested.
    /// </summary>
    public int previousLandId = -1;
    /// <summary>
    /// Carries the reconnect flag from Send_Switch_City_Request to the SwitchCityView call in
    /// Switch_City_Response.
    /// </summary>
    private bool _mIsReconnect;
    /// <summary>
    /// Set to false just before a tile request is sent and to true when a reply arrives for a city
    /// DataMgr knows. Code that polls it sees false for the whole time between the two.
    /// </summary>
    public bool m_getTileBuild_Response = false;
    /// <summary>
    /// The army and trap snapshot built by RechangeArmyData. It stays set between calls, and only
    /// the create-army and create-trap operation types replace it.
    /// </summary>
    private AllCity_army_Info _mInfo;

    #region 玩家信息
    /// <summary>
    /// Sends a player info request for userId, cast to uint. The optional callback goes to NetMgr
    /// unchanged, so callers choose who handles the reply.
    /// </summary>
    public void ReqPlayerInfo(int userId, NetCall call = null)
    {
        proto.new_message.c2s_playerinfo_request protocol = new proto.new_message.c2s_playerinfo_request();

        protocol.user_id = (uint)userId;

        byte[] protoData = Serialize.GetProtocolBuffer(protocol);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_playerinfo_request, protoData, call);
    }

    /// <summary>
    /// Turns the role info into UserGameData. A user_id of 0 in the reply marks the player's own
    /// data, and only then does it run the login and SDK steps. UpdatePlayerInfo is raised for own
    /// and other players alike; a failure shows the error dialog.
    /// </summary>
    public void RespPlayerInfo(byte[] msg)
    {
        s2c_playerinfo_response response = Serialize.Gamelogic_Deserialize<s2c_playerinfo_response>(msg);
        if (response.error_id == 0)
        {
            UserGameData userGameData = new UserGameData();
            // The second argument tells Parse whether this is the player's own role, using the
            // same user_id == 0 test as the branch below.
            userGameData.Parse(response.role_info, response.user_id == 0);
            if (response.user_id == 0)
            { // 自己信息
                // Read before UpdateUserInfo so the check sees the stored id from before this
                // reply. A stored id of 0 means no role data has been loaded yet, which is treated
                // as the first login.
                bool isLogin = (DataMgr.Instance.UserData.UserId == 0); // 是否第一次login
                Log.I("login", "角色信息获取成功");
                DataMgr.Instance.UpdateUserInfo(userGameData);
                EventMgr.Instance.DispatchEvent(EventID.UpdateUserInfo, 0);

                if (isLogin)
                {
                    Log.I("login", "请求城堡信息,UseID：{0}", DataMgr.Instance.UserData.UserId);
                    // Starts the login chain. Castle info leads to resources, and resources lead
                    // to the login request and the tile layout.
                    ReqCastleInfoOnLogin(DataMgr.Instance.UserData.UserId); // 请求城堡信息
                    // A last login time of 0 sends the role-creation SDK event first; the
                    // role-login event follows in every login case.
                    if (LoginMgr.Instance.LastLoginTime == 0)
                    {
                        Log.I("login", "首次注册，向sdk发送创建角色消息");
                        GalveniaSDK.SendEvent("createdRole"); // 向sdk发送创建角色消息
                    }
                    GalveniaSDK.SendEvent("loginRole"); // 向sdk发送角色登陆消息
                }

                GalveniaSDK.ShowFloatWindow();
                // Requests a single attribute for the own user through SendAttrRequest. The list
                // holds one attribute id and is turned into an array for the call.
                var changeList = new List<int> { 26 };
                NetMgr.Instance.SendAttrRequest(0, userGameData.UserId, 0, changeList.ToArray());
            }
            EventMgr.Instance.DispatchEvent<UserGameData>(EventID.UpdatePlayerInfo, userGameData);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    #region 好友系统
    //获取玩家好友信息
    public void Get_PlayerFriend_List_Request(int userid, int Op_Type)
    {
        // Blocks UI input until Get_PlayerFriend_List_Response closes the block. The same
        // Open/Close pairing is used by the other blocking requests in this class.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_FriendList_Request proto = new c2s_FriendList_Request();
        proto.type = Op_Type;
        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_FriendList_Request, proto_a, Get_PlayerFriend_List_Response);
    }

    /// <summary>
    /// Rebuilds the two friend lists separately. A null friend_list or allow_list leaves the
    /// matching local list as it was; a present but empty one clears it.
    /// </summary>
    public void Get_PlayerFriend_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_FriendList_Response response = Serialize.Gamelogic_Deserialize<s2c_FriendList_Response>(msg);
        if (response.friend_list != null)
        {
            Log.I("login", "获取玩家好友信息");
            // Cleared before refilling so a removed friend does not stay in the list.
            // UpdateUserFriendInfo runs only when the new list has entries, so an empty list
            // clears the data without that call.
            DataMgr.Instance.UserData.Temp_AllprivateFriendsData.Clear();//临时空间数据清空
            if (response.friend_list.roleInfo.Count > 0)
            {
                for (int i = 0; i < response.friend_list.roleInfo.Count; ++i)
                {
                    privateFriendData mprvfriend = new privateFriendData();
                    mprvfriend.Parse(response.friend_list.roleInfo[i]);
                    DataMgr.Instance.UserData.Add_AllprivateFriendsData(mprvfriend);
                }
                DataMgr.Instance.UpdateUserFriendInfo();
            }

        }
        if (response.allow_list != null)//好友验证信息！(别人申请加好友消息！)
        {
            DataMgr.Instance.UserData.Temp_FriendApplyList.Clear();//清空玩家加好友申请列表
            // Null entries among the applicants are skipped, so the rebuilt list can be shorter
            // than the count the server sent.
            if (response.allow_list.roleInfo.Count > 0)
            {
                for (int i = 0; i < response.allow_list.roleInfo.Count; ++i)
                {
                    privateFriendData tempapplyfriend = new privateFriendData();
                    role_show_info_pb backapplyinfo = response.allow_list.roleInfo[i];
                    if (backapplyinfo != null)
                    {
                        tempapplyfriend.Parse(backapplyinfo);
                        DataMgr.Instance.UserData.Add_privateFriendApplyData(tempapplyfriend);
                    }
                }
            }
        }

    }

    //添加好友
    public void C2S_Add_Friend_Request(int type, int roleid)
    {
        // The type and roleid are passed through to the server unchanged. On success the reply
        // only shows a notification; no local friend data changes here.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_Add_Friend_Request proto = new c2s_Add_Friend_Request();
        proto.type = type;
        proto.roleid = roleid;
        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_Add_Friend_Request, proto_a, S2C_Add_Friend_Response);
    }
    //添加好友响应
    public void S2C_Add_Friend_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_Add_Friend_Response response = Serialize.Gamelogic_Deserialize<s2c_Add_Friend_Response>(msg);
        if (response.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("chat_27"));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    //删除好友
    public void c2s_Del_Friend_Request(int roleid, int type)
    {
        // The reply's roleid, not the argument, decides which friend is removed locally, so the
        // change follows the server's confirmation.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_Del_Friend_Request proto = new c2s_Del_Friend_Request();
        proto.type = type;
        proto.roleid = roleid;
        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_Del_Friend_Request, proto_a, s2c_Del_Friend_Response);
    }
    //删除好友响应
    public void s2c_Del_Friend_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c__Del_Friend_Response response = Serialize.Gamelogic_Deserialize<s2c__Del_Friend_Response>(msg);
        if (response.error_id == 0)
        {
            // Removes the friend locally and then raises Update_FriendList_View so open views
            // redraw from the changed data.
            DataMgr.Instance.UserData.Remove_AllprivateFriendsData((int)response.roleid);
            EventMgr.Instance.DispatchEvent(EventID.Update_FriendList_View, true);
            UIMgr.Instance.AddMainUINotify(I18N.T("chat_23"));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    //回复好友验证
    public void c2s_Allow_Friend_Request(int type, int id)
    {
        // No request block is opened here, so the UI stays usable while the reply is pending.
        c2s_Allow_Friend_Request proto = new c2s_Allow_Friend_Request();
        proto.op = type;
        proto.roleid = id;


        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_Allow_Friend_Request, Serialize.GetProtocolBuffer(proto), s2c_Allow_Friend_Response);
    }

    public void s2c_Allow_Friend_Response(byte[] msg)
    {
        // On success the applicant is taken out of the apply list whatever op was sent. op 0 and
        // op 1 each show their own notification; any other op shows none.
        s2c_Allow_Friend_Response response = Serialize.Gamelogic_Deserialize<s2c_Allow_Friend_Response>(msg);
        if (response.error_id == 0)
        {
            Log.I("info", "同意1或则拒绝0好友请求成功{0}", response.roleid);
            DataMgr.Instance.UserData.Remove_AllprivateApplyFriendList((int)response.roleid);
            // The role id goes out with the event so listeners can drop that applicant's row.
            EventMgr.Instance.DispatchEvent(EventID.On_allowFirend_Altion, (int)response.roleid);
            if (response.op == 0)
                UIMgr.Instance.AddMainUINotify(I18N.T("union_info_6"));
            else if (response.op == 1)
                UIMgr.Instance.AddMainUINotify(I18N.T("chat_22"));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }
    #endregion
    #endregion

    #region 城堡信息
    /// <summary>
    /// The type is stored in _mType before sending because the reply carries no type. Use 1, 2 or 3
    /// to get an event for another player's castles; the default 0 gives none.
    /// </summary>
    public void ReqCastleInfo(int userId, int type = 0)
    {
        _mType = type;

        proto.new_message.c2s_castleinfo_request protocol = new c2s_castleinfo_request();
        protocol.user_id = (uint)userId;

        byte[] protoData = Serialize.GetProtocolBuffer(protocol);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_castleinfo_request, protoData, RespCastleInfo);
    }

    /// <summary>
    /// Parses every castle entry into UserCastleInfo first. If the user_id matches the stored user,
    /// each castle is written to DataMgr. Otherwise the list goes out as one event chosen by
    /// _mType.
    /// </summary>
    private void RespCastleInfo(byte[] msg)
    {
        s2c_castleinfo_response response = Serialize.Gamelogic_Deserialize<s2c_castleinfo_response>(msg);
        if (response.error_id == 0){
            List<UserCastleInfo> castleInfoList = new List<UserCastleInfo>();
            for (int i = 0; i < response.castle_info.Count; ++i){
                var serverCastle = response.castle_info[i];
                UserCastleInfo infos = new UserCastleInfo((int)serverCastle.city_id);
                infos.Parse(serverCastle);
                castleInfoList.Add(infos);
            }
            if ((int)response.user_id == DataMgr.Instance.UserData.UserId) { // 自己的城堡
                for (int i = 0; i < castleInfoList.Count; i++){
                    DataMgr.Instance.UpdateCastleInfo(castleInfoList[i]);
                }
            }
            else{ // 别的玩家的城堡
                // Type 1 and type 3 are exclusive branches, and type 2 is a separate test; any
                // single value raises at most one event.
                if (_mType == 1){
                    EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(EventID.ReceiveEnemyCityInfo, castleInfoList);
                }
                else if (_mType == 3){
                    EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(EventID.UpdateMailCityBattle, castleInfoList);
                }
                if (_mType == 2){
                    EventMgr.Instance.DispatchEvent<List<UserCastleInfo>>(EventID.ReceiveEnemyCityInfo_Immig, castleInfoList);
                }
            }
        }
        else{
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    /// <summary>
    /// Same request as ReqCastleInfo but with a different callback, so the reply runs the login
    /// follow-up steps instead of the type-based dispatch.
    /// </summary>
    public void ReqCastleInfoOnLogin(int userId)
    {
        proto.new_message.c2s_castleinfo_request protocol = new c2s_castleinfo_request();
        protocol.user_id = (uint)userId;

        byte[] protoData = Serialize.GetProtocolBuffer(protocol);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_castleinfo_request, protoData, RespCastleInfoOnLogin);
    }

    /// <summary>
    /// Stores every castle, then sets the current castle id from response.city_id. Only after that
    /// does it send the army, resource and magic tower requests, because each of them uses
    /// DataMgr.CCastleGuid.
    /// </summary>
    private void RespCastleInfoOnLogin(byte[] msg)
    {
        s2c_castleinfo_response response = Serialize.Gamelogic_Deserialize<s2c_castleinfo_response>(msg);
        if (response.error_id == 0)
        {
            List<UserCastleInfo> castleInfoList = new List<UserCastleInfo>();
            for (int i = 0; i < response.castle_info.Count; ++i) {
                var serverCastle = response.castle_info[i];
                UserCastleInfo infos = new UserCastleInfo((int)serverCastle.city_id);
                infos.Parse(serverCastle);
                castleInfoList.Add(infos);
            }
            for (int i = 0; i < castleInfoList.Count; i++) {
                DataMgr.Instance.UpdateCastleInfo(castleInfoList[i]);
            }

            // Must be set before ReqCastleRes below, which sends this id. RespCastleRes then finds
            // the castle by the id the server echoes back.
            DataMgr.CCastleGuid = (int)response.city_id;
            //请求军队和陷阱的信息
            reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
            //请求资源信息
            Log.DTag("login", "请求城堡资源信息");
            ReqCastleRes(DataMgr.CCastleGuid);
            // 请求城堡增益魔法buff数据
            NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_request(DataMgr.CCastleGuid,false); // 用户相关数据请求

            // The event carries the flag as it was before this reply, and the flag is set true
            // afterwards. Listeners therefore see false once and true on any later pass.
            EventMgr.Instance.DispatchEvent<bool>(EventID.OnSendReqGuide, DataMgr.Instance.HasSendReqGuide);
            DataMgr.Instance.HasSendReqGuide = true;
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }
    #endregion

    #region 获取城堡资源信息
    /// <summary>
    /// Its callback is RespCastleRes, which continues the login chain. Send_GetCastleRes_Request
    /// sends the same message for refreshes without those steps.
    /// </summary>
    void ReqCastleRes(int cityId)
    {
        c2s_castle_resoure_request protocol = new c2s_castle_resoure_request();

        protocol.city_id = (uint)cityId;

        byte[] protoData = Serialize.GetProtocolBuffer(protocol);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_castle_resoure_request, protoData, RespCastleRes);
    }

    /// <summary>
    /// The castle must already be in DataMgr, which RespCastleInfoOnLogin takes care of. An unknown
    /// city logs an error and returns, and the rest of the chain, including lastRequest, does not
    /// run.
    /// </summary>
    void RespCastleRes(byte[] msg)
    {
        s2c_castle_resourece_response response = Serialize.Gamelogic_Deserialize<s2c_castle_resourece_response>(msg);
        UserCastleInfo castleInfo = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);
        if (castleInfo == null)
        {
            Log.ETag("login", "获取城堡信息失败，id:{0}", response.city_id);
            return;
        }
        // Resources are stored before StartCalCurCastleRes so that timer starts from the fresh
        // values.
        castleInfo.UpdateResource(response);
        TimeMgr.Instance.StartCalCurCastleRes();
        //某些信息需要等资源信息获取到了之后再初始化
        Log.DTag("login", "批量请求玩家数据");
        Log.DTag("login", "初始化联盟信息");
        DataMgr.Instance.InitAillInfo();
        // lastRequest runs before Send_TileBuild_Request. On the login pass this clears isLoginMsg
        // before the tile reply can arrive, so GetTileBuild_Response takes the branch that shows
        // the building view.
        lastRequest();

        // InitCityView runs only when the city light map is already loaded.
        if (CitySceneMgr.Instance.CityLightMap != null)
        {
            CitySceneMgr.Instance.InitCityView(DataMgr.CCastleGuid);
        }
        Send_TileBuild_Request(DataMgr.CCastleGuid);
        EventMgr.Instance.DispatchEvent(EventID.SwitchCity, castleInfo.GUID);
        // The city's time queues: its bars, then the server's time queue, answered after the buildings.
        EventMgr.Instance.DispatchEvent(ECoreEventType.EID_InitMainTimeBar, castleInfo.GUID);
    }

    /// <summary>
    /// 发送获取城堡资源信息请求
    /// </summary>
    /// <param name="cityId"></param>
    public void Send_GetCastleRes_Request(int cityId)
    {
        // Same message as ReqCastleRes, but its reply only refreshes resources and the view; there
        // is no login request, alliance init or tile request.
        byte[] proto_a = null;
        c2s_castle_resoure_request proto = new c2s_castle_resoure_request();
        proto.city_id = (uint)cityId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_castle_resoure_request, proto_a, GetCastleResInfo_Response);
    }

    /// <summary>
    /// A reply for a city DataMgr does not know is dropped. The resource timer restarts only when
    /// the city is the current castle, but InitCityView and SwitchCity run for any known city.
    /// </summary>
    void GetCastleResInfo_Response(byte[] msg)
    {
        s2c_castle_resourece_response response = Serialize.Gamelogic_Deserialize<s2c_castle_resourece_response>(msg);
        UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);
        if (castle != null) {
            castle.UpdateResource(response);
        }
        else {
            return;
        }

        if (castle.GUID == DataMgr.CCastleGuid) {
            TimeMgr.Instance.StartCalCurCastleRes();
        }
        CitySceneMgr.Instance.InitCityView(castle.GUID);
        EventMgr.Instance.DispatchEvent(EventID.SwitchCity, castle.GUID);
    }
    #endregion

    #region 交互
    /// <summary>
    /// 交互
    /// </summary>
    /// <param name="cityId"></param>
    public void Send_TileBuild_Request(int cityId)
    {
        // Asks for the land tiles and buildings of one city. The flag below is reset first so a
        // stale true from an earlier city cannot be taken as this reply.
        byte[] proto_a = null;
        c2s_tile_build_request proto = new c2s_tile_build_request();
        proto.city_id = (uint)cityId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        m_getTileBuild_Response = false;
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_tile_build_request, proto_a, GetTileBuild_Response);
    }

    /// <summary>
    /// Stores tile locks, the tile list and the building list in that order, but only for a city
    /// DataMgr knows. The scene and event updates below run only when the reply is for the current
    /// castle.
    /// </summary>
    void GetTileBuild_Response(byte[] msg)
    {
        s2c_tile_build_response response = Serialize.Gamelogic_Deserialize<s2c_tile_build_response>(msg);
        UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);
        if (castle != null){
            m_getTileBuild_Response = true;
            castle.SetCityLandLocked(response.tile_info);
            castle.SetCityLandMsgList(response.tile_info);
            castle.SetCityBuildMsgList(response.build_info);
        }
        if ((long)response.city_id == DataMgr.CCastleGuid)
        {
            // On the first run the locked-land view is skipped. The building view is skipped while
            // isLoginMsg is still true, and UpLandLockState is raised in every current-castle
            // case.
            if (!AssetsMgr.FirstRun)
            {
                CitySceneMgr.Instance.SetCityLockLandView((int)response.city_id);
            }
            if (!isLoginMsg)
            {
                CitySceneMgr.Instance.ShowCityBuildView((int)response.city_id);
            }
            EventMgr.Instance.DispatchEvent<int> ( EventID.UpLandLockState, 0);
        }
    }
    #endregion

    #region 全局进度获取

    /// <summary>
    /// 全部进度条消息请求
    /// </summary>
    /// <param name="cityId"></param>
    public void Send_GetTimeQueue_Request(int cityId)
    {
        // Asks for every running timer of one city. Get_TimeQueue_Response turns each entry into a
        // progress bar.
        byte[] proto_a = null;
        c2s_time_queue_request proto = new c2s_time_queue_request();
        proto.city_id = (uint)cityId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_time_queue_request, proto_a, Get_TimeQueue_Response);
    }

    /// <summary>
    /// For each timer entry it picks a bar type from operate_type and sets progress as total minus
    /// left. Example: total 600 with 150 left gives a bar 450 seconds in. Some cases raise their
    /// own event and clear bar so the shared block at the end skips them. After the loop all
    /// marches are cleared and requested again for every castle.
    /// </summary>
    private void Get_TimeQueue_Response(byte[] msg)
    {
        s2c_time_queue_response response = Serialize.Gamelogic_Deserialize<s2c_time_queue_response>(msg);
        UserCastleInfo castleInfo = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);

        if (castleInfo != null)
        {
            for (int i = 0; i < response.time_data_list.Count; ++i)
            {
                var barInfo = response.time_data_list[i];
                BaseBar bar = null;
                var type = NetUsefulTool.ConvertProtoOperateType(barInfo.operate_type);
                Log.DTag("progressbar", "Get_TimeQueue_Response type:{0},configid:{1},city_id:{2},total:{3},left:{4}",
                type, barInfo.config_id, response.city_id, barInfo.total_time, barInfo.left_time);

                // The reserve field holds optional JSON. An empty string gets a fresh JsonData so
                // the config_num checks below work on an object either way.
                JsonData reserveJson = null;
                if (!string.IsNullOrEmpty(barInfo.reserve)){
                    reserveJson = JsonMapper.ToObject(barInfo.reserve);
                }
                else{
                    reserveJson = new JsonData();
                }
                switch (type){
                    case TimeQueueType.Building:
                    case TimeQueueType.Delete_Build:
                        // A building or demolition timer with no matching building record only
                        // logs an error. No bar is made, so nothing is raised for that entry.
                        var buildInfo = DataMgr.Instance.GetCityBuildInfo((int)response.city_id, barInfo.pos_index);
                        if (buildInfo == null){
                            Log.ETag("progressbar", "the buildinfo is null cityid:{0},landid:{1}", response.city_id, barInfo.pos_index);
                        }
                        else{
                            bar = new BuildingBar(buildInfo, (int)response.city_id, barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        }
                        break;
                    case TimeQueueType.Troop:
                        bar = new TroopBar(barInfo.config_id, (int)response.city_id,
                        barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        if (reserveJson.Contains("config_num")){
                            bar.BarCount = int.Parse(reserveJson["config_num"].ToString());
                        }
                        break;
                    case TimeQueueType.Trap:
                        bar = new TrapBar(barInfo.config_id, (int)response.city_id,
                        barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        if (reserveJson.Contains("config_num")){
                            bar.BarCount = int.Parse(reserveJson["config_num"].ToString());
                        }
                        break;
                    // Equipment and the three task timers raise HandleProgressbar straight away
                    // and then clear bar. The shared block below therefore does not rewrite their
                    // seconds or raise them a second time.
                    case TimeQueueType.Equip:
                        bar = new EquipBar(barInfo.config_id, (int)response.city_id,
                        barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        //在这里强行刷新装备的时间
                        EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);
                        bar = null;
                        break;
                    case TimeQueueType.UnlockLand:
                        var landInfo = DataMgr.Instance.GetCityLandInfo((int)response.city_id, barInfo.pos_index);
                        // The land record is passed as found; this case makes no null check.
                        bar = new UnLockLandBar(landInfo, (int)response.city_id,
                        barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        break;
                    case TimeQueueType.Develop:
                        CityTechInfo tech1 = new CityTechInfo(barInfo.config_id, (int)response.city_id, 0);
                        bar = new TechnologyBar(tech1, tech1.ReseCity, barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        if (reserveJson.Contains("config_num")) {
                            bar.BarCount = int.Parse(reserveJson["config_num"].ToString());
                        }
                        break;
                    // A race-change timer only updates the castle's countdown and makes no bar.
                    case TimeQueueType.Change_Race:
                        castleInfo.UpdateChangeRaceLeftTime(barInfo.left_time);
                        break;
                    case TimeQueueType.Recruit_Army:
                        // pos_index carries the recruited army count for this timer type. The bar
                        // is put in the city queue here and is raised again by the shared block
                        // below.
                        bar = new RecruitArmyBar((int)response.city_id, barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        Log.I("city", "创建征召进度条,当前征召的军队数量为:{0}", barInfo.pos_index);
                        bar.DraftCount = barInfo.pos_index;
                        DataMgr.Instance.AddCityTimeQueue(bar, true);
                        break;
                    case TimeQueueType.Daily_Task_Speed_Up:
                        OperationTaskData tempT = new OperationTaskData();
                        tempT.taskType = TaskType.DailyTask;
                        tempT.taskId = barInfo.config_id;
                        tempT.leftTime = barInfo.left_time;
                        bar = new TaskBar(tempT, (int)response.city_id, barInfo.total_time);//任务
                        EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);
                        bar = null;
                        break;
                    case TimeQueueType.League_Task_Speed_Up:
                        OperationTaskData tempT1 = new OperationTaskData();
                        tempT1.taskType = TaskType.AllianceTask;
                        tempT1.taskId = barInfo.config_id;
                        tempT1.leftTime = barInfo.left_time;
                        bar = new TaskBar(tempT1, (int)response.city_id, barInfo.total_time);//任务
                        EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);
                        bar = null;
                        break;
                    case TimeQueueType.Vip_Task_Speed_Up:
                        OperationTaskData tempT2 = new OperationTaskData();
                        tempT2.taskType = TaskType.VipTask;
                        tempT2.taskId = barInfo.config_id;
                        tempT2.leftTime = barInfo.left_time;
                        bar = new TaskBar(tempT2, (int)response.city_id, barInfo.total_time);//任务
                        EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);
                        bar = null;
                        break;
                    case TimeQueueType.Recover_Troop:
                        bar = new RecoverTroopBar((int)response.city_id, barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        if (reserveJson.Contains("config_num")){
                            bar.BarCount = int.Parse(reserveJson["config_num"].ToString());
                        }
                        DataMgr.Instance.AddCityTimeQueue(bar, true);
                        break;
                    case TimeQueueType.Recover_Trap:
                        bar = new RecoverTrapBar((int)response.city_id, barInfo.total_time, barInfo.total_time - barInfo.left_time);
                        if (reserveJson.Contains("config_num")){
                            bar.BarCount = int.Parse(reserveJson["config_num"].ToString());
                        }
                        DataMgr.Instance.AddCityTimeQueue(bar, true);
                        break;
                }
                // Seconds and PassSeds are set again from the same total and left values the
                // constructors received. Any nonzero ishelped marks alliance help as already
                // requested.
                if (bar != null){
                    bar.Seconds = barInfo.total_time;
                    bar.PassSeds = barInfo.total_time - barInfo.left_time;
                    bar.isHelpApplyed = (barInfo.ishelped == 0) ? false : true;
                    // A reserve with config_num overwrites BarCount again from that key; a reserve
                    // without it leaves BarCount as set above.
                    if (reserveJson.Contains("config_num"))
                        bar.BarCount = long.Parse(reserveJson["config_num"].ToString());
                    EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);
                }
            }
            // Old march bar data is cleared first, then a type 0 march request goes out for each
            // castle. Those requests have no callback; the type 0 branch of
            // Receive_marchInfo_notify is the code here that reads such replies.
            DataMgr.Instance.ClearMarchs();
            for (int i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++) {
                NetMgr.Instance.UINetCastleMsg.Send_GetCityMarchInfo_Request(DataMgr.Instance.CastlesInfo[i].GUID, 0);
            }
        }
        else
        {
            Log.ETag("progressbar", "cannot get bar list,cityid:{0}", response.city_id);
        }
        // Runs whether or not the city was known, so a missing castle does not hold back the first
        // login request.
        lastRequest();
    }

    /// <summary>
    /// Sends the login request once. After the first call the flag is false and later calls do
    /// nothing.
    /// </summary>
    private void lastRequest()
    {
        if (isLoginMsg)
        {
            NetMgr.Instance.UINetMsgLogin.Login_Request();
            isLoginMsg = false;
        }
    }

    #endregion

    #region 进度条
    //c2s_March_Info_Request 
    public void Send_GetCityMarchInfo_Request(int cityId, int type)
    {
        // type 0 asks for the castle's own marches and type 1 for marches related to the player,
        // matching the two branches of Receive_marchInfo_notify.
        byte[] proto_a = null;
        c2s_March_Info_Request proto = new c2s_March_Info_Request();
        proto.castle_id = (uint)cityId;
        proto.type = (uint)type;
        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(
            GameServerMessageId.MSG_ID_March_Info_Request,
            proto_a,
            null
        );
    }

    /// <summary>
    /// Type 0 puts each march into the manager UI and ties it to a march bar when one is free. Type
    /// 1 replaces the self-related march list. Any other type only logs.
    /// </summary>
    public void Receive_marchInfo_notify(byte[] msg)
    {
        s2c_March_Info_Response resp = Serialize.Gamelogic_Deserialize<s2c_March_Info_Response>(msg);
        switch (resp.type)
        {
            case 0:
                for (int i = 0; i < resp.marching_info.Count; ++i)
                {
                    MarchInfo mMarchInfo = resp.marching_info[i];
                    Log.I("progressbar", "Receive_marchInfo_notify marchID:{0},marchType:{1}", mMarchInfo.march_id, ((march_Type)mMarchInfo.Mtype).ToString());
                    marchinfo info = new marchinfo(mMarchInfo);
                    // Looks for a free march bar for this castle and march id before the march is
                    // added to the manager UI. The add below happens whether or not a bar is
                    // found.
                    MarchBar bar = DataMgr.Instance.GetFreeMarchBar((int)resp.castle_id, info.marchID);
                    DataMgr.Instance.AddMarchInfoInManagerUi(info);
                    if (bar == null){

                        // When no free bar exists for the current castle, the march stays in the
                        // manager list without a bar and the loop moves on.
                        if (DataMgr.CCastleGuid == (long)resp.castle_id)
                        {
                            Log.ETag("progressbar", "cannot found free marchbar");
                            continue;
                        }
                        if (info.ShowInBar){
                            //这条信息的目的地不是本城的
                            var tempBar = DataMgr.Instance.AllBars.Find((item) =>
                            {
                                return item.CGuID == (long)resp.castle_id && item.MarchBarInfo.marchID == 0;
                            });
                            bar = tempBar as MarchBar;

                            if (bar != null) {
                                bar.CGuID = (int)resp.castle_id;
                                bar.SetMarchInfo(info);
                                EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, bar);
                            }
                            else {
                                Log.ETag("progressbar", "castle has not enough queue {0}", resp.castle_id);
                            }
                        }
                    }
                    else{
                        // A free bar is filled only when the march is set to show in bars;
                        // otherwise the bar is left untouched.
                        if (info.ShowInBar){
                            bar.CGuID = (int)resp.castle_id;
                            bar.SetMarchInfo(info);
                            EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, bar);
                        }
                    }
                }
                EventMgr.Instance.DispatchEvent(EventID.UpdateMarchInfoInManger, true);
                break;
            case 1:
                DataMgr.Instance.SelfRelatedMarchInfo.Clear();
                for (int i = 0; i < resp.marching_info.Count; ++i){
                    MarchInfo mMarchInfo = resp.marching_info[i];
                    marchinfo info = new marchinfo(mMarchInfo);
                    DataMgr.Instance.SetSelfRelatedMInfo(info);
                }
                break;
            default:
                Log.ETag("march", "unknown type {0}", resp.type);
                break;
        }
    }
    #endregion

    #region 资源点详细信息
    //c2s_mappoint_detail_request
    public void Send_Resource_DetailInfo_Request(int cityId, int marchId)
    {
        // Sends nothing if no march bar matches cityId and marchId. The request has no callback;
        // Resource_DetailInfo_Response finds the bar again through the target grid stored in
        // _dicBarInfos.
        c2s_mappoint_detail_request proto = new c2s_mappoint_detail_request();
        var tempBar = DataMgr.Instance.GetCitymarchBarInfoByID(cityId, marchId);
        if (tempBar != null){
            proto.target_grid_x = tempBar.MarchBarInfo.Target.x;
            proto.target_grid_y = tempBar.MarchBarInfo.Target.y;

            var key = new Vctor2(proto.target_grid_x, proto.target_grid_y);
            _dicBarInfos[key] = tempBar;

            byte[] data = Serialize.GetProtocolBuffer(proto);
            NetMgr.Instance.SendMessageToGameSvr(
                GameServerMessageId.MSG_ID_mappoint_detail_request,
                data,
                null
            );
        }
    }

    //s2c_mappoint_detail_response
    public void Resource_DetailInfo_Response(byte[] msg)
    {
        // Looks up the waiting bar by the reply's grid cell and removes it before any other check,
        // so one reply uses up the key. ptype 6 copies the resource type and ptype 9 copies relic
        // data; other ptypes only raise UpdateMarchbar.
        s2c_mappoint_detail_response response = Serialize.Gamelogic_Deserialize<s2c_mappoint_detail_response>(msg);
        Vctor2 key = new Vctor2(response.target_grid_x, response.target_grid_y);
        if (_dicBarInfos.ContainsKey(key))
        {
            BaseBar tempBar = _dicBarInfos[key];
            _dicBarInfos.Remove(key);
            if (tempBar != null && tempBar.MarchBarInfo != null && response.resDetail != null)
            {
                switch (response.ptype)
                {
                    case 6:
                        tempBar.Res_Type = (Res_Type)response.resDetail.resDetail.baesInfo.Rtype;
                        // A resource type of 0 from the server is changed to food and logged, so
                        // the bar never keeps 0 as its resource type.
                        if (response.resDetail.resDetail.baesInfo.Rtype == 0)
                        {
                            tempBar.Res_Type = Res_Type.food;
                            Log.E("获取到的采集资源的类型为0");
                        }
                        break;
                    case 9:
                        tempBar.MarchBarInfo.relic_type = response.resDetail.relicDetail.base_info.relic_id;
                        tempBar.MarchBarInfo.relic_level = response.resDetail.relicDetail.base_info.relic_level;
                        tempBar.MarchBarInfo.pre_guy_carry = response.resDetail.relicDetail.base_info.cur_carry;
                        break;
                }
                EventMgr.Instance.DispatchEvent(EventID.UpdateMarchbar, tempBar);
            }
        }
        else{
            Log.E("服务器返回的目标地点X：{0} Y：{1} 不存在", response.target_grid_x, response.target_grid_y);
        }
    }
    #endregion

    #region 建造或升级, 拆除, 建造和升级同一个消息
    // 建造或升级
    public void Building_Create_Levelup_Request(int cityId, int buildId, int landId)
    {
        // Building and upgrading share one message. landId goes out as pos_index and the server
        // picks the action from what stands on that tile.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_create_levelup_building_request proto = new c2s_create_levelup_building_request();
        proto.city_id = (uint)cityId;
        proto.building_id = buildId;
        proto.pos_index = (uint)landId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_Id_create_levelup_building_request, proto_a, Building_CreateLevelup_Callback);
    }

    //建造或升级回调
    private void Building_CreateLevelup_Callback(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_create_levelup_building_response resp = Serialize.Gamelogic_Deserialize<s2c_create_levelup_building_response>(msg);
        if (resp.error_code == 0) {
            var data = resp.build_info;
            var buildInfo = DataMgr.Instance.GetCityBuildInfo(
                (int)resp.city_id,
                (int)data.tile_id
            );
            if (buildInfo != null){
                buildInfo.UpdateInfo(
                    (int)data.build_id, (buildState)data.build_state
                );
            }
            else{
                buildInfo = new CityBuildInfo((int)data.build_id, (int)data.tile_id, (buildState)data.build_state);
                DataMgr.Instance.SetCityBuilding((int)resp.city_id, buildInfo);
            }
            CitySceneMgr.Instance.AddBuildCreatingEffect((int)data.tile_id);
            BaseBar bar = new BuildingBar(buildInfo, (int)resp.city_id,
                    (int)data.total_time,
                    (int)(data.total_time - data.left_time));
            EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);
            DataMgr.Instance.RefreshAllLandUpState(); //刷新最外层ICON(是否显示切换、升级、加速、领取)

            // During the guide the wait event is raised as a response; otherwise it is raised as a
            // trigger. Both carry the new build id.
            if (GuideMgr.Instance.IsGuideing){
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, GameServerMessageId.MSG_Id_create_levelup_building_response, (int)resp.build_info.build_id);
            }
            else{
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, GameServerMessageId.MSG_Id_create_levelup_building_response, (int)resp.build_info.build_id);
            }

            //建筑计时
            UpdateWorkTime((int)resp.city_id, (int)resp.build_info.build_id);

        }
        else{
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    //拆除
    public void Building_Destroy_Request(int cityId, int landId)
    {
        // Demolition sends only the tile. Its reply updates state and starts a countdown bar.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_destroy_building_request proto = new c2s_destroy_building_request();
        proto.city_id = (uint)cityId;
        proto.pos_index = landId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_Id_destroy_building_request, proto_a, Build_Destroy_Callback);
    }

    //拆除回调
    void Build_Destroy_Callback(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_destroy_building_response resp = Serialize.Gamelogic_Deserialize<s2c_destroy_building_response>(msg);
        // Unlike the build callback, it makes no new building record. A reply for an unknown tile
        // shows nothing and raises no bar.
        if (resp.error_code == 0) {
            var data = resp.build_info;
            var buildInfo = DataMgr.Instance.GetCityBuildInfo(
                (int)resp.city_id,
                (int)data.tile_id
            );

            if (buildInfo != null){
                buildInfo.State = (buildState)data.build_state;
                CitySceneMgr.Instance.AddBuildCreatingEffect(buildInfo.LandID);
                BaseBar bar = new BuildingBar(buildInfo, (int)resp.city_id,
                        (int)data.total_time,
                        (int)(data.total_time - data.left_time));
                EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);

                DataMgr.Instance.RefreshAllLandUpState(); //刷新最外层ICON(是否显示切换、升级、加速、领取)
            }
        }
        else{
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }


    #endregion

    #region 建筑物转移
    public void Buliding_Change_Request(int city, CityBuildInfo land_f, CityBuildInfo land_t)
    {
        // Both land arguments must be non-null, because their LandID values are read while the
        // request is built.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_change_building_request proto = new c2s_change_building_request();
        proto.city_id = (uint)city;
        proto.itemID = 14101;
        proto.pos_from_index = (uint)land_f.LandID;
        proto.pos_to_index = (uint)land_t.LandID;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_Id_change_building_request, proto_a, Build_Change_Callback);
    }

    /// <summary>
    /// Looks up both buildings by their tile ids before either one is moved. The two finish calls
    /// then swap them. Example: a move from tile 3 to tile 7 moves the building on 3 to 7 and the
    /// building on 7 to 3. A side with no building is skipped.
    /// </summary>
    private void Build_Change_Callback(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_change_building_response resp = Serialize.Gamelogic_Deserialize<s2c_change_building_response>(msg);
        if (resp.error_code == 0)
        {
            CityBuildInfo build_f_info = DataMgr.Instance.GetCityBuildInfo((int)resp.city_id, (int)resp.build_info_from.tile_id);
            CityBuildInfo build_t_info = DataMgr.Instance.GetCityBuildInfo((int)resp.city_id, (int)resp.build_info_to.tile_id);

            // The SelectLand component comes from the parent of each building's scene object, so a
            // found building must have its BuildObj in the scene.
            SelectLand land_from = build_f_info != null ? build_f_info.BuildObj.parent.GetComponent<SelectLand>() : null;
            SelectLand land_to = build_t_info != null ? build_t_info.BuildObj.parent.GetComponent<SelectLand>() : null;
            if (build_f_info != null)
            {
                land_from.HideTip();//隐藏tip toast
                DataMgr.Instance.ImmediatelyFinishChange_Building((int)resp.city_id,
                    (int)resp.build_info_from.build_id,
                    (int)resp.build_info_from.tile_id,
                    (int)resp.build_info_to.tile_id);
            }
            if (build_t_info != null)
            {
                land_to.HideTip();//隐藏tip toast
                DataMgr.Instance.ImmediatelyFinishChange_Building((int)resp.city_id, (int)resp.build_info_to.build_id, (int)resp.build_info_to.tile_id, (int)resp.build_info_from.tile_id);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion

    #region
    /// <summary>
    /// 在一块土地上加载Fx
    /// 道具
    /// </summary>
    private Transform AddObjectFx(int landid)
    {
        // Returns the land transform, or, when that land has a child, the child's direct child
        // named pos if there is one. A land object that is not found returns null.
        Transform objFx = CitySceneMgr.Instance.GetCityLandObj(landid);
        if (objFx == null)
        {
            return null;
        }
        if (objFx.childCount > 0)
        {
            var subObjFx = objFx.GetChild(0);
            // The check uses Unity's boolean conversion on the object, so a destroyed child is
            // treated as missing.
            if (subObjFx)
            {
                subObjFx = subObjFx.FindChild("pos");
            }
            if (subObjFx != null){
                objFx = subObjFx;
            }
        }

        return objFx;
    }
    #endregion

    #region 服务器内部操作超时
    /// <summary>
    /// Handles the server's notice that a timed operation finished. A demolition clears the
    /// building first. Other types then close their bar by the id worked out from the notice. A
    /// race change updates the race, shows a notice and clears the building at a fixed tile. The
    /// wait event is raised in every case.
    /// </summary>
    public void ReceiveInternal_timeout_notify(byte[] msg) {
        s2c_internal_operate_timeout_notify nft = Serialize.Gamelogic_Deserialize<s2c_internal_operate_timeout_notify>(msg);
        Log.DTag("net", "s2c_internal_operate_timeout_notify type:{0},cityid:{1},config:{2},posIndex:{3}",
            nft.building_operate_type, nft.city_id, nft.building_config_id, nft.pos_index);
        if (nft.building_operate_type == (int)internal_operate_type.internal_operate_type_delete_build)
        {
            CitySceneMgr.Instance.ClearCityBuild((int)nft.city_id, nft.pos_index, true);
        }
        // The config id is passed on only for a build; every other type passes 0 to
        // FinishCityBarByGuid.
        int id = 0;
        if (nft.building_operate_type == (int)internal_operate_type.internal_operate_type_build)
        {
            id = nft.building_config_id;
        }

        TimeQueueType type = NetUsefulTool.ConvertProtoOperateType(nft.building_operate_type);
        if (type != TimeQueueType.Change_Race)
        {
            int barId = DataMgr.Instance.CalulateBarId(nft);
            DataMgr.Instance.FinishCityBarByGuid(barId, id);
        }
        else
        {

            DataMgr.Instance.UpdateCityRace((int)nft.city_id, (RaceType)nft.building_config_id);
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_19"), I18N.T(string.Format("race_name_{0}", nft.building_config_id))));
            CitySceneMgr.Instance.ClearCityBuild((int)nft.city_id, 14, true);
        }
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, GameServerMessageId.MSG_ID_internal_operate_timeout_notify, nft.building_config_id);
    }



    #endregion

    #region 解锁后的处理
    //解锁
    public void Send_UnlockLand_Request(int cityId, int landId)
    {
      
        // Returns without sending while an unlock or an instant completion is pending, because
        // both use isUnlock.
        if (isUnlock) return;
        isUnlock = true;
        c2s_unlock_tile_request proto = new c2s_unlock_tile_request();
        proto.city_id = (uint)cityId;
        proto.pos_index = landId;

        byte[] proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_unlock_tile_request, proto_a, UnlockLand_Response);
    }

    //直接消息返回 解锁土地(不同于即时完成)
    void UnlockLand_Response(byte[] msg)
    {
        // Closes the unlock window before the error check, so it closes on failure too. isUnlock
        // is cleared at the end on both paths.
        UIMgr.Instance.Close(EUIPage.UI_UnlockLand);
        s2c_unlock_tile_response resp = Serialize.Gamelogic_Deserialize<s2c_unlock_tile_response>(msg);
        if (resp.error_code == 0)
        {
            CityLandInfo landInfo = DataMgr.Instance.GetCityLandInfo(
                (int)resp.city_id,
                (int)resp.tile_info.tile_id
            );
            if (landInfo != null)
            {
                // Stores the new tile state and tag, then starts an unlock bar from total and left
                // time.
                landInfo.SetState((landState)resp.tile_info.tile_state);
                UIMgr.Instance.SetLocklandTag(landInfo);
                BaseBar bar = new UnLockLandBar(landInfo, (int)resp.city_id,
                    (int)resp.tile_info.total_time,
                    (int)(resp.tile_info.total_time - resp.tile_info.left_time));
                EventMgr.Instance.DispatchEvent(EventID.HandleProgressbar, bar);
            }
        }
        else{
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
        isUnlock = false;
    }

    //解锁土地领取奖励(m_tile_reward 表专门纪录土地的解锁奖励（纪录）)
    public void Send_UnlockReward_Request(int cityId, int landId)
    {
        // Claims the reward for a land tile whose unlock timer has finished.
        c2s_unlock_reward_request proto = new c2s_unlock_reward_request();
        proto.city_id = (uint)cityId;
        proto.pos_index = landId;
        byte[] proto_a = null;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_unlock_reward_request, proto_a, UnlockReward_Response);
    }
    //土地解锁奖励返回
    void UnlockReward_Response(byte[] msg)
    {
        // Sets the land to normal for any city. The tag, the bar removal and the floating numbers
        // are shown only for the current castle, and the floating numbers need the land's scene
        // object, which ends the method early if it is missing.
        s2c_unlock_reward_response resp = Serialize.Gamelogic_Deserialize<s2c_unlock_reward_response>(msg);
        if (resp.error_code == 0)
        {
            CityLandInfo land = DataMgr.Instance.GetCityLandInfo((int)resp.city_id, resp.pos_index);
            land.SetState(landState.normal);
            if ((long)resp.city_id == DataMgr.CCastleGuid) {
                UIMgr.Instance.SetLocklandTag(land);
                EventMgr.Instance.DispatchEvent<int>(EventID.UpdateUserInfo, 0);
                BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo((int)resp.city_id,
                    TimeQueueType.UnlockLand, land.LandID);
                if (bar != null) {
                    EventMgr.Instance.DispatchEvent<BaseBar>(EventID.RemoveProgressBar, bar);
                }
                else{
                    Log.ETag("progressbar", "cannot found progressbar,type:{0},cityid:{1},landid:{2}",
                        TimeQueueType.UnlockLand, resp.city_id, land.LandID);
                }
                Transform tempLand = CitySceneMgr.Instance.GetCityLandObj(land.LandID);
                if (tempLand == null) {
                    return;
                }

                // Two floating entries on the land object show the people and power gains, each
                // formatted with ToPermil, and both go to the display queue as one list.
                List<UIFxInfo> fxInfos = new List<UIFxInfo>();
                UIFxInfo fxInf = new UIFxInfo(tempLand.gameObject,
                    UIActFType.ResInfo, resp.peopleNum.ToPermil());
                fxInfos.Add(fxInf);
                fxInf = new UIFxInfo(tempLand.gameObject,
                    UIActFType.PowerInfo, resp.powerNum.ToPermil());
                fxInfos.Add(fxInf);

                EventMgr.Instance.DispatchEvent<List<UIFxInfo>>(EventID.INot_AddToDisQueue, fxInfos);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    #endregion

    #region 即时完成

    //获取即时完成需要的信息
    public void Send_GetactualNeed_Request(int cityId, TimeQueueType type, int objId, int param2)
    {
        // Asks what gold and time an instant completion would cost. The type is turned into the
        // server's operation number before sending.
        c2s_get_actualNeed_timegold_request proto = new c2s_get_actualNeed_timegold_request();
        proto.city_id = (uint)cityId;
        proto.op_type = NetUsefulTool.ConvertTimeQueueType(type);
        proto.op_id = objId;
        proto.param2 = param2;
        byte[] proto_a = null;
        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_get_actualNeed_timegold_request, proto_a, Get_ActualNeed_Response);
    }

    /// <summary>
    /// Replies for a castle other than the current one are only logged. Development and building
    /// share UpdateBuildUpInfo, unlock land has its own event, and other types are dropped.
    /// </summary>
    private void Get_ActualNeed_Response(byte[] msg)
    {
        s2c_get_actualNeed_timegold_response response = Serialize.Gamelogic_Deserialize<s2c_get_actualNeed_timegold_response>(msg);
        if (response.error_id == 0) {
            if ((long)response.city_id == DataMgr.CCastleGuid) {
                TimeQueueType tp = NetUsefulTool.ConvertProtoOperateType(response.op_type);
                ImmediateData aa = new ImmediateData(response.actual_gold, response.actual_time);

                switch (tp) {
                    case TimeQueueType.Develop:
                    case TimeQueueType.Building:
                        EventMgr.Instance.DispatchEvent<ImmediateData>(EventID.UpdateBuildUpInfo, aa);
                        break;
                    case TimeQueueType.UnlockLand:
                        EventMgr.Instance.DispatchEvent<ImmediateData>(EventID.UpdateLandUnLock, aa);
                        break;
                }
            }
            else {
                Log.W("不在当前城池 CityID:{0}", response.city_id);
            }

        }
        else{
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    //即时完成
    public void Send_Immediately_Finish_Request(int cityId, TimeQueueType type, int objId, int param2)
    {
        // Shares the isUnlock flag with the land unlock request, so it also returns while an
        // unlock is pending. Immediately_Finish_Response clears the flag.
        if (isUnlock) return;
        isUnlock = true;
        UIMgr.Instance.OpenReqBlock();
        c2s_use_timegold_request proto = new c2s_use_timegold_request();
        proto.city_id = (uint)cityId;
        proto.op_type = NetUsefulTool.ConvertTimeQueueType(type);
        proto.op_id = objId; //建筑ID 建筑升级直接定位最大升级次数的ID， 研究所研究对应研究的ID
        proto.param2 = param2;

        byte[] proto_a = null;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_use_timegold_request, proto_a, Immediately_Finish_Response);
    }


    /// <summary>
    /// 更新建筑工作时间
    /// </summary>
    /// <param name="cityid"></param>
    public void UpdateWorkTime(int cityid, int bid)
    {
        // Reads the building type from config and, for the five resource types, stamps the
        // workshop time with server time. It does this only when that type has exactly one
        // building, at level 1, in normal state. Example: a first farm reaching level 1 stamps the
        // time; a second farm or a level 2 upgrade does not.
        string str = ConfigMgr.Instance.getValue(bid, "buildingtype", "city_building");
        // A building id not found in config logs and returns before the string can reach
        // int.Parse.
        if (string.IsNullOrEmpty(str)) {
            Log.ETag("castle", "cant found {0} in city_building", bid);
            return;
        }
        BuildingType type = (BuildingType)int.Parse(str);
        UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid(cityid);
        List<CityBuildInfo> bidList = DataMgr.Instance.GetCityBuildListByType(cityid, type);
        switch (type) {
            case BuildingType.btype_food:
                if (bidList.Count == 1 && bidList[0].BuildLv == 1 && bidList[0].State == buildState.normal){
                    castle.Res_food.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                }
                break;
            case BuildingType.btype_wood:
                if (bidList.Count == 1 && bidList[0].BuildLv == 1 && bidList[0].State == buildState.normal){
                    castle.Res_wood.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                }
                break;
            case BuildingType.btype_stone:
                if (bidList.Count == 1 && bidList[0].BuildLv == 1 && bidList[0].State == buildState.normal){
                    castle.Res_stone.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                }
                break;
            case BuildingType.btype_iron:
                if (bidList.Count == 1 && bidList[0].BuildLv == 1 && bidList[0].State == buildState.normal){
                    castle.Res_iron.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                }
                break;
            case BuildingType.btype_silver:
                if (bidList.Count == 1 && bidList[0].BuildLv == 1 && bidList[0].State == buildState.normal){
                    castle.Res_sliver.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                }
                break;
        }
    }

    //即时完成返回
    void Immediately_Finish_Response(byte[] msg)
    {
        // Completes the operation locally by type and shows a notice built from the config name
        // and level. Building uses text key 1, or key 7 above level 1. Research uses 6, or 56
        // above level 1. isUnlock is cleared at the end whatever the error code.
        UIMgr.Instance.CloseReqBlock();
        s2c_use_timegold_response resp = Serialize.Gamelogic_Deserialize<s2c_use_timegold_response>(msg);
        if (resp.error_id == 0) {
            TimeQueueType type = NetUsefulTool.ConvertProtoOperateType(resp.op_type);
            string name1 = "1";
            switch (type) {
                case TimeQueueType.Building:
                    UIMgr.Instance.Close(EUIPage.UI_BuildingPop);
                    UIMgr.Instance.Close(EUIPage.UI_BuildingList);
                    DataMgr.Instance.ImmediatelyFinishTimequeue_Building((int)resp.city_id, resp.op_id, resp.param2);
                    var bid = resp.op_id;
                    var Name = I18N.T(ConfigMgr.Instance.getValue(resp.op_id, "key_name", "city_building"));
                    // The level comes from the building config row for op_id, not from the
                    // building stored on the tile.
                    var level = int.Parse(ConfigMgr.Instance.getValue(bid, "level", "city_building"));
                    if (level > 1){
                        name1 = "7";
                    }
                    UIMgr.Instance.AddMainUINotify(string.Format(I18N.T(name1), Name, level), NotifyPicture.Tips_Icon_Build_001);
                    if (GuideMgr.Instance.IsGuideing){
                        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 0, resp.op_id);
                    }
                    else
                    {
                        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, GameServerMessageId.MSG_ID_use_timegold_response, bid);
                    }
                    //建筑计时
                    UpdateWorkTime((int)resp.city_id, bid);
                    break;
                case TimeQueueType.UnlockLand:
                    UIMgr.Instance.Close(EUIPage.UI_UnlockLand);
                    // For an unlock, param2 carries the land id passed to the local finish.
                    DataMgr.Instance.ImmediatelyFinishTimequeue_UnlockLand((int)resp.city_id, resp.param2);
                    break;
                case TimeQueueType.Develop:
                    UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
                    UIMgr.Instance.Close(EUIPage.UI_Empty);
                    var tid = resp.op_id;
                    var Name1 = I18N.T(ConfigMgr.Instance.getValue(resp.op_id, "key_1", "Research"));
                    var level1 = int.Parse(ConfigMgr.Instance.getValue(tid, "level", "Research"));
                    if (level1 > 1)
                    {
                        name1 = "56";
                    }
                    else
                    {
                        name1 = "6";
                    }
                    UIMgr.Instance.AddMainUINotify(string.Format(I18N.T(name1), Name1, level1), NotifyPicture.Tips_Icon_Tech_001);
                    EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 0, resp.op_id);
                    DataMgr.Instance.ImmediatelyFinishTimequeue_Develop((int)resp.city_id, resp.op_id);
                    break;
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
        isUnlock = false;
    }

    #endregion

    #region 城堡升级
    //升级
    public void Send_Castle_upgrage_request(int cityId,RaceType race)
    {
        // Upgrades the castle and sends the chosen race along with it.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_castle_upgrage_request proto = new c2s_castle_upgrage_request();
        proto.city_id = (uint)cityId;
        proto.race = (int)race;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_castle_upgrage_request, proto_a, Castle_upgrage_Callback);
    }

    /// <summary>
    /// Compares the next level's required population for the current castle with its population,
    /// not the city in the reply. Rest_Battle_RewardSelect(false) fires when the config is missing,
    /// when the requirement is not positive, or when population is short. Example: requirement 500
    /// with 300 people fires it; with 600 it does not.
    /// </summary>
    private void Castle_upgrage_Callback(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_castle_upgrage_response resp = Serialize.Gamelogic_Deserialize<s2c_castle_upgrage_response>(msg);

        if (resp.error_id == 0) {
            UserCastleInfo cur = DataMgr.CurCastleInfo;
            if (cur != null) {
                string tempStr = ConfigMgr.Instance.getValue(cur.Level + 1, "reqpeople", "city_level");

                if (string.IsNullOrEmpty(tempStr)) {
                    EventMgr.Instance.DispatchEvent<bool>(EventID.Rest_Battle_RewardSelect, false);
                }
                else{
                    var tempValue = int.Parse(tempStr);
                    if (tempValue > 0)
                    {
                        if (cur.Res_popu.CurrentNum < tempValue)
                        {
                            EventMgr.Instance.DispatchEvent<bool>(EventID.Rest_Battle_RewardSelect, false);
                        }
                    }
                    else
                    {
                        EventMgr.Instance.DispatchEvent<bool>(EventID.Rest_Battle_RewardSelect, false);
                    }
                }
            }
            // The race is applied only when the new level equals the race selection level and
            // GetCastleCount(0) returns exactly 1.
            if (resp.city_level == DataMgr.Instance.SelectRaceLevel && DataMgr.Instance.GetCastleCount(0) == 1) {
                DataMgr.Instance.UpdateCityRace((int)resp.city_id, (RaceType)resp.city_race);
                EventMgr.Instance.DispatchEvent<int>(EventID.UpdateUserInfo, 2);
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_19"), I18N.T(string.Format("race_name_{0}", resp.city_race))));
            }

            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_35"), resp.city_level));
            UIMgr.Instance.RewardViewMgr.CityLevelUpView(resp.city_level);
            // The shop head icon is made once, when the level reaches the shop threshold and no
            // icon exists. An exception while making it is logged instead of leaving the handler.
            if (resp.city_level >= DataMgr.Instance.MySticalShop && UIMgr.Instance.ShopHeadIcon == null) {
                try {
                    UIMgr.Instance.MyScicalShopIcon();
                }
                catch (Exception ex) {
                    Log.ETag("fatal", ex.Message);
                }

            }
            else if (resp.city_level >= DataMgr.Instance.MySticalShop && UIMgr.Instance.ShopHeadIcon != null)
            {
                Log.D("-------已经有商人头像------- ");
            }
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, GameServerMessageId.MSG_ID_castle_upgrage_response, resp.city_level);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }


    #endregion


    #region 军队治疗库存
    //获取信息
    public void Send_ArmyInfo_Request(int cityId, TimeQueueType tType)
    {
        // No callback is set; ArmyInfo_Response is public so another path can deliver the reply.
        c2s_get_army_trap_data_request proto = new c2s_get_army_trap_data_request();
        proto.city_id = (uint)cityId;
        proto.oper_type = (internal_operate_type)(NetUsefulTool.ConvertTimeQueueType(tType));
        byte[] proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_get_army_trap_data_request, proto_a);
    }

    /// <summary>
    /// Builds troop records and adds up the wounded counts, then updates the building effects,
    /// stores the troops and raises list events by type. RechangeArmyData refreshes the castle's
    /// army snapshot last.
    /// </summary>
    public void ArmyInfo_Response(byte[] msg)
    {
        s2c_get_army_trap_data_response response = Serialize.Gamelogic_Deserialize<s2c_get_army_trap_data_response>(msg);
        List<UserTroopInfo> troopinfoList = new List<UserTroopInfo>();
        var Hurtnumber = 0;
        for (int i = 0; i < response.army_list.Count; ++i) {
            UserTroopInfo troopInfo = new UserTroopInfo();
            troopInfo.SetId(response.army_list[i].config_id);
            troopInfo.AllNum = response.army_list[i].all_count;
            troopInfo.NormNum = response.army_list[i].normal_count;
            troopInfo.HurtNum = response.army_list[i].hurt_count;
            troopinfoList.Add(troopInfo);
            Hurtnumber += troopInfo.HurtNum;
        }
        //专门检查里面是否有搜索奇物的军队
        Show_Build_Effect(response.reserve, Hurtnumber);
        TimeQueueType qType = NetUsefulTool.ConvertProtoOperateType((int)response.oper_type);
        DataMgr.Instance.UpdateCityTroop((int)response.city_id, troopinfoList, qType);
        //列表更新

        AddSpeedData sdData = new AddSpeedData(response.expend_speed, response.time_speed);
        // Training and trap replies raise three events. Treatment replies raise only the cure list
        // event, and other types raise none.
        switch (qType) {
            case TimeQueueType.Troop:
            case TimeQueueType.Trap:
                EventMgr.Instance.DispatchEvent<AddSpeedData>(EventID.UpdateTrainAddition, sdData);
                EventMgr.Instance.DispatchEvent<bool>(EventID.UpDateTrainArmyList, true);
                EventMgr.Instance.DispatchEvent<bool>(EventEnum.GET_TROOP_INFO_DONE, true);
                break;
            case TimeQueueType.Recover_Troop:
            case TimeQueueType.Recover_Trap:
                EventMgr.Instance.DispatchEvent<AddSpeedData>(EventID.UpdateCureArmyList, sdData);
                break;
        }

        //军队更新
        RechangeArmyData((int)response.city_id, response.oper_type, response.army_list);
        if (GuideMgr.Instance.IsGuideing)
        {
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, GameServerMessageId.MSG_ID_get_army_trap_data_response);
        }
    }


    /// <summary>
    /// For create-army it builds a new snapshot from the reply's armies and the castle's current
    /// traps. It also sets the in-city count to the sum of normal counts and the army count to the
    /// sum of all counts. Example: entries with normal/all of 10/15 and 5/5 give 15 and 20.
    /// Create-trap swaps the roles with no counts.
    /// </summary>
    private void RechangeArmyData(int cityId, internal_operate_type currentType, List<army_num_info> armyOrTrapGroup)
    {
        UserCastleInfo curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle == null) return;

        AllCity_army_Info nowArmyInfo = curCastle.ReserveServiceData.CastleArmyInfoDic;

        if (currentType == internal_operate_type.internal_operate_type_create_army)
        {
            _mInfo = new AllCity_army_Info();
            _mInfo.city_id = cityId;
            _mInfo.army_InfoGroup.AddRange(armyOrTrapGroup);
            _mInfo.trap_InfoGroup.AddRange(nowArmyInfo.trap_InfoGroup);

            int currentInNumber = 0;
            int currentSum = 0;
            foreach (var currentNewInfo in armyOrTrapGroup)
            {
                currentInNumber += currentNewInfo.normal_count;
                currentSum += currentNewInfo.all_count;
            }
            curCastle.ReserveServiceData.AllCity_army_InCity = currentInNumber;
            curCastle.ReserveServiceData.CastleArmyCount = currentSum;
        }
        else if (currentType == internal_operate_type.internal_operate_type_create_kit)
        {
            _mInfo = new AllCity_army_Info();
            _mInfo.city_id = cityId;
            _mInfo.trap_InfoGroup.AddRange(armyOrTrapGroup);
            _mInfo.army_InfoGroup.AddRange(nowArmyInfo.army_InfoGroup);
        }

        // The snapshot is written back only for the two create types. Any other type leaves the
        // castle data as it was, even though _mInfo may hold an earlier snapshot.
        if (_mInfo != null)
        {
            if (currentType == internal_operate_type.internal_operate_type_create_army || currentType == internal_operate_type.internal_operate_type_create_kit)
            {
                curCastle.ReserveServiceData.CastleArmyInfoDic = _mInfo;
            }
        }
        // DontUptateMatrix skips a single army info event and is cleared right away, so the next
        // reply raises it again.
        if (armygather.Instance != null && armygather.Instance.DontUptateMatrix)
        {
            armygather.Instance.DontUptateMatrix = false;
        }
        else
        {
            EventSysteam.RaiseArmyInfo_Response(currentType);
        }
    }



    /// <summary>
    /// army_type "0" turns the hospital effect on or off depending on whether any troops are
    /// wounded. Any other value does the same for the fx on building slot 30. A reserve without
    /// army_type does nothing.
    /// </summary>
    void Show_Build_Effect(string jeson, int num)
    {
        if (jeson != string.Empty)
        {
            JsonData json = JsonMapper.ToObject(jeson);
            if (json.Contains("army_type"))
            {
                if (json["army_type"].ToString() == "0")
                {
                    if (num > 0){
                        CitySceneMgr.Instance.ShowBuildingEffect(BuildingType.btype_hospital);
                    }
                    else{
                        CitySceneMgr.Instance.HideBuildingEffect(BuildingType.btype_hospital);
                    }
                }
                else
                {
                    if (num > 0){
                        UIMgr.Instance.Add_Build_FX(30, "Wall_Fx");
                    }
                    else
                    {
                        UIMgr.Instance.Remove_Build_FX(30, "Wall_Fx");
                    }
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            Log.E("服务器发送过来的Jeson字段为空");
        }
    }
    #endregion

    #region  军队制造
    //发送的请求
    public void Send_TrainOrTrap_Request(int cityId, int objId, int objCount, int posIndex, int opId)
    {
        // The second call returns while the first is pending. The block and request follow only
        // when the flag was clear.
        if (!isSend_TrainOrTrap_Request){
            isSend_TrainOrTrap_Request = true;
        }
        else{
            return;
        }
        Log.W("Send_TrainOrTrap_Request() MSG_ID_create_fire_army_trap_request");
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_create_fire_army_trap_request proto = new c2s_create_fire_army_trap_request();

        proto.city_id = (uint)cityId;
        proto.config_id = objId;
        proto.count = objCount;
        proto.pos_index = posIndex;
        proto.creat_time = 0;
        proto.op_id = opId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_create_fire_army_trap_request, proto_a, Creat_TrainTrap_Response);
    }

    /// <summary>
    /// Clears the busy flag and raises ReturnFormServer before reading the reply, so both happen on
    /// success and on failure.
    /// </summary>
    void Creat_TrainTrap_Response(byte[] msg)
    {
        if (isSend_TrainOrTrap_Request){
            isSend_TrainOrTrap_Request = false;
        }
        UIMgr.Instance.CloseReqBlock();
        EventMgr.Instance.DispatchEvent(EventID.ReturnFormServer, true);

        s2c_create_fire_army_trap_response resp = Serialize.Gamelogic_Deserialize<s2c_create_fire_army_trap_response>(msg);
        if (resp.error_code == 0)
        {
            // op_id 0 starts training. The first character of the config type picks the bar: "5"
            // makes a TrapBar and anything else a TroopBar, each starting at 0 passed with
            // cost_time as its length. A nonzero op_id is passed to RaiseOnFireArmy with a notice.
            if (resp.op_id == 0)
            {
                string typeStr = ConfigMgr.Instance.getValue(resp.config_id, "type", "fight_arms");
                if (typeStr.Substring(0, 1) != "5")// 怪了 5 不是 陷阱 是 动态城墙
                {
                    var bar = new TroopBar(resp.config_id, (int)resp.city_id,
                    resp.cost_time, 0);
                    bar.BarCount = resp.count;
                    EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, bar);
                }
                else {
                    var bar = new TrapBar(resp.config_id, (int)resp.city_id,
                    resp.cost_time, 0);
                    bar.BarCount = resp.count;
                    EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, bar);
                }
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, GameServerMessageId.MSG_ID_create_fire_army_trap_response, resp.config_id);
            }
            else
            {
                EventSysteam.RaiseOnFireArmy(resp);
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_36"));
            }
        }
        else{
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }


    #endregion

    #region 行军异常消息
    /// <summary>
    /// Updates the march bar from the notice, then acts on march_event. Events 2 and 5 drop the bar
    /// and the march entry. Event 3 resets the bar and drops the entry. Events 4 and 8 either
    /// retime or refresh it. For the remaining events the bar is raised once at the end.
    /// </summary>
    public void Self_Marching_TimeOut_Notify(byte[] msg)
    {
        s2c_marchinging_self_event_notify proto = Serialize.Gamelogic_Deserialize<s2c_marchinging_self_event_notify>(msg);

        Log.I("march", "Self_Marching_TimeOut_Notify id:{0} Event:{1} marchType: {2},left_time:{3},total_time:{4}",
            proto.marching_info.march_id, proto.march_event, (MarchType)(proto.marching_info.Mtype),
            proto.marching_info.left_time, proto.marching_info.total_time);

        var tempBar = DataMgr.Instance.GetCitymarchBarInfoByID((int)proto.castle_id, (int)proto.marching_info.march_id);
        if (tempBar != null){
            var info = new marchinfo(proto.marching_info);
            // A march that is not set to show in bars leaves the found bar's info and times as
            // they were.
            if (info.ShowInBar){
                tempBar.SetMarchInfo(info);
                tempBar.Seconds = proto.marching_info.total_time;
                tempBar.PassSeds = proto.marching_info.total_time - proto.marching_info.left_time;
            }
        }
        else{
            Log.ETag("progressbar", "cannot found progressbar,{0}", proto.marching_info.march_id);
        }
        // 0：正向行军开始1：正向行军取消 2：正向行军结束3：反向行军开始4：反向行军结束
        switch (proto.march_event){
            case 0:
                //增加一个军队出动的提示
                if (tempBar != null){
                    UIMgr.Instance.AddMainUINotify(UIUsefulTool.Get_Army_ActionDis_By_Type((march_Type)proto.marching_info.Mtype));
                }
                break;
            case 1:
            case 6:
                break;
            case 2:
            case 5:
                EventMgr.Instance.DispatchEvent<BaseBar>(EventID.RemoveProgressBar, tempBar);
                // Clearing tempBar here stops the closing HandleProgressbar from raising a bar
                // that was just removed.
                tempBar = null;

                var toBeRemoved = DataMgr.Instance.RemoveMarchInfoInManagerUi((int)proto.marching_info.march_id);
                if (toBeRemoved){
                    EventMgr.Instance.DispatchEvent<int> ( EventID.RemoveMarchProgressBar, (int)proto.marching_info.march_id);
                    EventMgr.Instance.DispatchEvent<bool>(EventID.UpdateMarchInfoInManger, true);
                }
                else{
                    Log.ETag("progressbar", "cannot found march ,id:{0}", proto.marching_info.march_id);
                }
                break;
            case 3:
                //这里是搜索方法的返回！
                if (proto.marching_info.Mtype == 44 || proto.marching_info.Mtype == 45){
                    EventMgr.Instance.DispatchEvent<int>(EventID.ArmyReturn, 0); //士兵回城事件
                }

                if (tempBar != null){
                    // Seconds and passed time are set to 0 before the removal event, and the bar
                    // then gets an empty marchinfo so it can be reused as a free march bar.
                    tempBar.Seconds = tempBar.PassSeds = 0;
                    EventMgr.Instance.DispatchEvent<BaseBar>( EventID.RemoveProgressBar, tempBar);

                    tempBar.SetMarchInfo(new marchinfo());
                    tempBar = null;
                }
                var tempdestroBoo = DataMgr.Instance.RemoveMarchInfoInManagerUi((int)proto.marching_info.march_id);
                if (tempdestroBoo){
                    EventMgr.Instance.DispatchEvent<int>(EventID.RemoveMarchProgressBar, (int)proto.marching_info.march_id);
                    EventMgr.Instance.DispatchEvent<bool>(EventID.UpdateMarchInfoInManger, true);
                }
                break;
            case 4:
            case 8:
                // A positive left time moves the march timer through InternalChangeTimeEffect.
                // Otherwise the bar is raised as it is. Either way tempBar is cleared so the end
                // block does not raise it again.
                if (proto.marching_info.left_time > 0){//这个是因为后端医疗营地在援军返回时计时了
                    DataMgr.Instance.InternalChangeTimeEffect((int)proto.castle_id, TimeQueueType.March, (int)proto.marching_info.march_id, proto.marching_info.left_time);
                } //其他显示都是前端自身设计
                else
                {
                    EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, tempBar);
                }
                tempBar = null;
                break;
        }
        if (tempBar != null){
            EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, tempBar);
        }
    }
    #endregion

    #region 侦查等行军请求返回
    public void March_Alarm_Notify(byte[] msg)
    {
        // The whole alarm notice goes to ReconMgr to handle.
        s2c_March_Alarm_Notify notify = Serialize.Gamelogic_Deserialize<s2c_March_Alarm_Notify>(msg);
        ReconMgr.Instance.Rechange_Pasiva_Info(notify);
    }
    #endregion  

    #region  查重名
    public void Send_Check_RepeatName_Request(int type, string name)
    {
        byte[] proto_a = null;
        c2s_repetition_name_request proto = new c2s_repetition_name_request();
        // The int type is cast straight to Repetition_Name_Type, so callers must pass one of its
        // values.
        proto.name_type = (Repetition_Name_Type)type;
        proto.name = name;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_repetition_name_request, proto_a, Check_RepeatName_Response);
    }

    void Check_RepeatName_Response(byte[] msg)
    {
        // The duplicate flag goes to the event for league name, league tag or city name; other
        // name types raise nothing.
        s2c_repetition_name_response response = Serialize.Gamelogic_Deserialize<s2c_repetition_name_response>(msg);
        switch (response.name_type){
            case Repetition_Name_Type.Repetition_Name_League_Name:
                EventMgr.Instance.DispatchEvent<bool>( EventID.CheckName_League_Name, response.is_repetition);
                break;
            case Repetition_Name_Type.Repetition_Name_League_Tag:
                EventMgr.Instance.DispatchEvent<bool>( EventID.CheckName_League_Tag, response.is_repetition);
                break;
            case Repetition_Name_Type.Repetition_Name_City_Name:
                EventMgr.Instance.DispatchEvent<bool>(EventID.CheckName_City_Name, response.is_repetition);
                break;
        }
    }
    #endregion

    #region 建立城市
    public void Send_Creat_City_Request(RaceType race,string name,int posX,int posY)
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_create_castle_request proto = new c2s_create_castle_request();
        proto.race_config_id = (int)race;
        // The castle name passes through the sensitive word filter before it is sent.
        proto.castle_name = UIUsefulTool.FilterSensitiveWord(name);
        proto.target_grid_x = posX;
        proto.target_grid_y = posY;
        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_create_castle_request, proto_a, Creat_City_Response);
    }

    /// <summary>
    /// The new castle is marked IsNew, stored and shown. City attributes and all-city army data are
    /// then asked for again so totals include it.
    /// </summary>
    private void Creat_City_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_create_castle_response response = Serialize.Gamelogic_Deserialize<s2c_create_castle_response>(msg);
        if (response.error_code == 0) {
            var city = response.castle_info;
            UserCastleInfo cityInfo = new UserCastleInfo((int)city.city_id);
            cityInfo.Parse(city);
            cityInfo.IsNew = true;
            Log.I("train", "<color=yellow>创建城堡 {0}</color>", cityInfo.CastleId);
            DataMgr.Instance.UpdateCastleInfo(cityInfo);
            CitySceneMgr.Instance.SwitchCityView(cityInfo.GUID, false, 0f, false);

            DataMgr.Instance.GetCityAttr(); //创建城堡需要重新请求下总服务器信息
            //军队信息
            reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    #endregion

    #region 城堡切换
    public void Send_Switch_City_Request(int cityId, bool isInCity,bool isReConnect = false)
    {
        // Both flags are stored before sending because Switch_City_Response reads them, and the
        // reply does not carry them.
        _mIsReconnect = isReConnect;
        UIMgr.Instance.OpenReqBlock();
        _changeInCity = isInCity;
        byte[] proto_a = null;
        c2s_switch_castle_request proto = new c2s_switch_castle_request();
        proto.city_id = (uint)cityId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_switch_castle_request, proto_a, Switch_City_Response);
    }

    //切换城堡返回
    void Switch_City_Response(byte[] msg)
    {
        // Clears building change effects, hides eggs for the castle CCastleGuid holds at that
        // moment, then stores and shows the new castle. After SwitchCityView only the army parent
        // whose key equals CCastleGuid is left active.
        UIMgr.Instance.CloseReqBlock();
        s2c_switch_castle_response resp = Serialize.Gamelogic_Deserialize<s2c_switch_castle_response>(msg);
        if (resp.error_code == 0)
        {
            UIMgr.Instance.ClearCityBulidCahngeFx();
            CityEggMgr.Instance.SwitchCityHideEgg(DataMgr.CCastleGuid);
            var city = resp.castle_info;
            UserCastleInfo cityInfo = new UserCastleInfo((int)city.city_id);
            cityInfo.Parse(city);

            DataMgr.Instance.UpdateCastleInfo(cityInfo);
            CitySceneMgr.Instance.SwitchCityView(cityInfo.GUID, _changeInCity, 1f, _mIsReconnect);
            EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_none);
            DataMgr.Instance.GetCityAttr();
            if (!SceneMgr.Instance.Thumbnail_WorldMap_Scene)
            {
                UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
            }
            // With no army gather instance it returns before the parent loop; the earlier steps
            // have already run.
            if (armygather.Instance == null) return;
            foreach (var default1 in armygather.Instance.AllCityParentGroup)
            {
                if (default1.Value != null)
                {
                    if (default1.Key == DataMgr.CCastleGuid)
                    {
                        default1.Value.gameObject.SetActive(true);
                    }
                    else
                    {
                        default1.Value.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion

    #region 从废墟中重建
    public void Send_Rebuild_City_Request(int cityId)
    {
        // Rebuilds a ruined castle. The reply stores it, marks its position in MMoveCastleType and
        // switches the view to it.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_castle_rebuild_request proto = new c2s_castle_rebuild_request();
        proto.city_id = (uint)cityId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_castle_rebuild_request, proto_a, Rebuild_City_Response);
    }

    private void Rebuild_City_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_castle_rebuild_reponse resp = Serialize.Gamelogic_Deserialize<s2c_castle_rebuild_reponse>(msg);
        if (resp.error_code == 0)
        {
            var city = resp.castle_info;
            UserCastleInfo cityInfo = new UserCastleInfo((int)city.city_id);
            cityInfo.Parse(city);
            DataMgr.Instance.UpdateCastleInfo(cityInfo);
            S2C.ProtoKingdomMgr.MMoveCastleType[cityInfo.Pos] = true;
            CitySceneMgr.Instance.SwitchCityView(cityInfo.GUID, false, 1f, false);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion

    #region 种族切换请求
    public void Send_ChangeRace_Request(int cityId, RaceType raceId)
    {
        // The reply updates the race change countdown and the race, then raises UpdateCityInfo
        // with the stored castle.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_castle_change_race_request proto = new c2s_castle_change_race_request();
        proto.castle_id = (uint)cityId;
        proto.race_config_id = (int)raceId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_castle_change_race_request, proto_a, ChangeRace_Response);
    }

    void ChangeRace_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_castle_change_race_response onResponse = Serialize.Gamelogic_Deserialize<s2c_castle_change_race_response>(msg);
        if (onResponse.error_code == 0)
        {
            var info = DataMgr.Instance.GetCastleInfoByGuid((int)onResponse.castle_id);
            if (info != null)
            {
                info.UpdateChangeRaceLeftTime(onResponse.left_time);
                info.UpdateRace((RaceType)onResponse.race);
                EventMgr.Instance.DispatchEvent<UserCastleInfo>(EventID.UpdateCityInfo, DataMgr.Instance.GetCastleInfoByGuid((int)onResponse.castle_id));
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, onResponse.error_code);
        }
    }
    #endregion

    #region  buff魔法
    // 设置魔法
    // c2s_self_cast_magic_tower_info_request
    // s2c_self_magic_tower_info_response
    // c2s_self_buff_info_request
    // s2c_self_buff_info_response

    //用来传递一个buff信息 可以查看是否消失 以及更新城池增益
    public void ReqMagicBuff()
    {
        // Asks for buff type 1 for each known castle, using CastleId.
        int count = DataMgr.Instance.CastlesInfo.Count;
        for (int i = 0; i < count; i++)
        {
                ReqBuffInfo(DataMgr.Instance.CastlesInfo[i].CastleId, 1);
        }
    }


    /// <summary>
    /// No callback is set; RespBuffInfo is public so another path can deliver the reply.
    /// </summary>
    public void ReqBuffInfo(int cityId, int type)
    {
        c2s_self_buff_info_request protocol = new c2s_self_buff_info_request();
        protocol.castle_id = (uint)cityId;
        protocol.buff_type = type;
        byte[] protoData = Serialize.GetProtocolBuffer(protocol);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_self_buff_info_request, protoData, null);
    }

    /// <summary>
    /// Clears all stored buffs and buff states for the castle, then adds the reply's buffs. Type 1
    /// also checks for a shield and raises IsSend_Skill_onlyCard_Plus; other types raise
    /// CityAddition_SetUp with the count. Both end with CityBuff_SetUpState.
    /// </summary>
    public void RespBuffInfo(byte[] msg)
    {
        s2c_self_buff_info_response resp = Serialize.Gamelogic_Deserialize<s2c_self_buff_info_response>(msg);
        UIMgr.Instance.CloseReqBlock();

        if (resp.error_code == 0)
        {
            UserCastleInfo userCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(resp.castle_id);
            if (userCastleInfo == null)
                return;
            List<buff_info> buffInfo2Size = resp.buff_info_list;
            userCastleInfo.ClearCityBuffInfo(BuffType.All);
            userCastleInfo.ClearCityBuffState();
            if (resp.buff_type == 1)
            {
                bool isShiled = false;
                for (int i = 0; i < buffInfo2Size.Count; ++i)
                {
                    // Ids of 10000000 or more are looked up by id divided by 1000; example:
                    // 10234005 looks up 10234. A shield is found when that entry's type is "2" or
                    // when the id equals 10100. The loop stops at the first match.
                    if (buffInfo2Size[i].buff_id >= 10000000)
                    {
                        if (FGetTableValue.Get_Buff_Effect_Str(buffInfo2Size[i].buff_id / 1000, "type") == "2")
                        {
                            isShiled = true;
                            break;
                        }
                    }
                    else if (resp.buff_info_list[i].buff_id == 10100)
                    {
                        isShiled = true;
                        break;
                    }
                }

                for (int i = 0; i < buffInfo2Size.Count; ++i)
                {
                    // Type 1 buffs are read with ParseMagic and others with Parse. Each id is also
                    // added once to CityBuffList through UpCityBuffState.
                    Buffinfo tempBuff = new Buffinfo();
                    tempBuff.ParseMagic(buffInfo2Size[i]);
                    userCastleInfo.AddCityBuffInfo(tempBuff);
                    UpCityBuffState(resp.castle_id, buffInfo2Size[i].buff_id);
                }
                //魔法盾检测
                EventMgr.Instance.DispatchEvent<bool>(EventID.IsSend_Skill_onlyCard_Plus, isShiled);
            }
            else
            {
                for (int i = 0; i < buffInfo2Size.Count; ++i)
                {
                    Buffinfo tempBuff = new Buffinfo();
                    tempBuff.Parse(buffInfo2Size[i]);
                    userCastleInfo.AddCityBuffInfo(tempBuff);
                    UpCityBuffState(resp.castle_id, buffInfo2Size[i].buff_id);
                }
                EventMgr.Instance.DispatchEvent<int>( EventID.CityAddition_SetUp, buffInfo2Size.Count);
            }
            EventMgr.Instance.DispatchEvent<int>( EventID.CityBuff_SetUpState, resp.buff_type);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion

    #region 服务器时间操作变化
    //改变的时间
    public void Internal_OperateTime_Change_NotifyEx(byte[] msg) {
        // Acts only for the current castle, a positive left time, and army creation. A busy troop
        // bar starts again from 0 with the new left time as its length.
        s2c_internal_operate_time_change_notify_ex proto = Serialize.Gamelogic_Deserialize<s2c_internal_operate_time_change_notify_ex>(msg);
        if ((long)proto.city_id == DataMgr.CCastleGuid)
        {
            if (proto.left_time > 0)
            {
                if (proto.building_operate_type == (int)internal_operate_type.internal_operate_type_create_army)
                {
                    var tempBar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop, 0);
                    if (tempBar != null)
                    {
                        if (tempBar.IsBusy)
                        {
                            tempBar.PassSeds = 0;
                            tempBar.Seconds = proto.left_time;
                        }
                    }
                }
            }
        }
    }

    //通用时间变化
    public void Internal_OperateTime_Change_Notify(byte[] msg)
    {
        // For the current castle, a left time of 0 finishes the bar the same way as the timeout
        // notice and raises the wait event. A positive left time changes the running timer of that
        // type. Other castles are ignored.
        s2c_internal_operate_time_change_notify nft = Serialize.Gamelogic_Deserialize<s2c_internal_operate_time_change_notify>(msg);
        Log.DTag("net", "s2c_internal_operate_time_change_notify type:{0},cityid:{1},config:{2},leftTime:{3},posIndex:{4}"
            , nft.building_operate_type, nft.city_id, nft.building_config_id, nft.left_time, nft.pos_index);
        if ((long)nft.city_id == DataMgr.CCastleGuid)
        {
            if (nft.left_time == 0)
            {
                if (nft.building_operate_type == (int)internal_operate_type.internal_operate_type_delete_build)
                {
                    CitySceneMgr.Instance.ClearCityBuild((int)nft.city_id, nft.pos_index, true);
                }
                int barId = DataMgr.Instance.CalulateBarId(nft);
                int id = 0;
                if (nft.building_operate_type == (int)internal_operate_type.internal_operate_type_build)
                {
                    id = nft.building_config_id;
                }
                DataMgr.Instance.FinishCityBarByGuid(barId, id);
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, GameServerMessageId.MSG_ID_internal_operate_time_change_notify, nft.building_config_id);
            }
            else
            {
                TimeQueueType type = NetUsefulTool.ConvertProtoOperateType(nft.building_operate_type);
                DataMgr.Instance.InternalChangeTimeEffectByType(type, nft.left_time);
            }
        }
    }

    #endregion

    #region 科技发展

    //获取科技信息
    public void Send_Get_TechnologyInfo_Request(int UserId)
    {
        // Asks for all technology of a role. The reply adds each entry to TechMgr and raises
        // On_Updata_ResearchView.
        byte[] proto_a = null;
        c2s_all_technologyinfo_request proto = new c2s_all_technologyinfo_request();
        proto.role_id = (uint)UserId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_all_technologyinfo_request, proto_a, Get_TechnologyInfo_Response);
    }

    private void Get_TechnologyInfo_Response(byte[] msg)
    {
        showPop = false;
        UIMgr.Instance.CloseReqBlock();
        s2c_all_technologyinfo_response resp = Serialize.Gamelogic_Deserialize<s2c_all_technologyinfo_response>(msg);
        if (resp.error_code == 0)
        {
            for (int i = 0; i < resp.tech_list.Count; ++i)
            {
                CityTechInfo mInfo = NetUsefulTool.SetTechMsgInfo(resp.tech_list[i]);
                DataMgr.Instance.TechMgr.AddTechInfo(mInfo);
            }

            EventMgr.Instance.DispatchEvent<int> ( EventID.On_Updata_ResearchView, 0);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }


    //发展科技
    public void Send_Develop_Technology_Request(int cityId, int techId, int posNum)
    {
        // Starts research at a position. The reply starts a bar whose count is the current level
        // plus one, which is the level being researched.
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_develop_technology_request proto = new c2s_develop_technology_request();
        proto.city_id = (uint)cityId;
        proto.tech_position = (uint)posNum;
        proto.tech_id = (uint)techId;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_develop_technology_request, proto_a, Develop_Technology_Response);
    }

    private void Develop_Technology_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        UiCloser.CloseTechnology();
        s2c_develop_technology_response resp = Serialize.Gamelogic_Deserialize<s2c_develop_technology_response>(msg);
        if (resp.error_code == 0)
        {
            CityTechInfo mInfo = NetUsefulTool.SetTechMsgInfo(resp.tech_info);
            DataMgr.Instance.TechMgr.AddTechInfo(mInfo);
            var bar = new TechnologyBar(mInfo, mInfo.ReseCity, resp.tech_info.total_time,
                (resp.tech_info.total_time - resp.tech_info.left_time));
            bar.BarCount = mInfo.Level + 1;
            EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, bar);
            EventMgr.Instance.DispatchEvent<CityTechInfo>(EventID.On_Updata_ResearchInfo, mInfo);
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, GameServerMessageId.MSG_ID_develop_technology_response, (int)resp.tech_info.tech_id);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    #endregion

    #region 治疗
    /// <summary>
    /// Operation type 7 is sent for traps and 6 otherwise. Only troops with wounded above 0 are
    /// listed, and their counts are added up under posIndex. Example: wounded 30, 0 and 12 send two
    /// entries and store 42.
    /// </summary>
    public void Send_Treat_Army_Resquest(int cityId, int posIndex, List<TreatArmyList.Item> troops, TreatType treatType)
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_treat_army_request proto = new c2s_treat_army_request();
        proto.city_id = (uint)cityId;
        proto.pos_index = posIndex;
        proto.operate_type = treatType == TreatType.Trap ? 7 : 6;
        int temp = 0;
        for (var i = 0; i < troops.Count; i++)
        {
            UserTroopInfo tp = troops[i].TroopInfo;
            if (tp.HurtNum <= 0) continue;
            var hurt = tp.ToHurtInfo();
            proto.hurt_list.Add(hurt);
            temp += hurt.count;
        }
        _treatSum[posIndex] = temp;
        proto_a = Serialize.GetProtocolBuffer(proto);
        // No callback is set; Treat_Army_Response reads the stored sum by the pos_index the server
        // echoes back.
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_treat_army_request, proto_a);
    }

    /// <summary>
    /// Closes the treatment window before the error check. Recover_Troop uses the troop bar and any
    /// other type uses the trap bar. A new bar starts at 0 passed with treat_time as its length; an
    /// existing bar only gets the new count and is raised again.
    /// </summary>
    public void Treat_Army_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        UIMgr.Instance.Close(EUIPage.UI_TreatArmy);

        s2c_treat_army_response resp = Serialize.Gamelogic_Deserialize<s2c_treat_army_response>(msg);
        if (resp.error_code == 0)
        {
            TimeQueueType qType = NetUsefulTool.ConvertProtoOperateType(resp.operate_type);
            if (qType == TimeQueueType.Recover_Troop)
            {
                var troopBar = DataMgr.Instance.GetCityTimeBarInfo((int)resp.city_id, TimeQueueType.Recover_Troop, 0);
                if (troopBar == null) {
                    troopBar = new RecoverTroopBar((int)resp.city_id, resp.treat_time, 0);
                    troopBar.BarCount = _treatSum[resp.pos_index];
                    DataMgr.Instance.AddCityTimeQueue(troopBar, true);
                }
                else {
                    troopBar.BarCount = _treatSum[resp.pos_index]; //如果已经有了 购买资源后 刷新
                    EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, troopBar);
                }
            }
            else {
                var troopBar = DataMgr.Instance.GetCityTimeBarInfo((int)resp.city_id, TimeQueueType.Recover_Trap, 0);
                if (troopBar == null)
                {
                    troopBar = new RecoverTrapBar((int)resp.city_id, resp.treat_time, 0);
                    troopBar.BarCount = _treatSum[resp.pos_index];
                    DataMgr.Instance.AddCityTimeQueue(troopBar, true);
                }
                else {
                    troopBar.BarCount = _treatSum[resp.pos_index];
                    EventMgr.Instance.DispatchEvent<BaseBar>(EventID.HandleProgressbar, troopBar);
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion

    #region 获取城市属性和建筑属性信息

    public void Send_City_Build_Attribute_Resquest(int cityId, int buildId, List<DetailAttrMsg> alist)
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] proto_a = null;
        c2s_get_city_build_attribute_request proto = new c2s_get_city_build_attribute_request();
        proto.city_id = (uint)cityId;
        proto.build_id = (uint)buildId;
        // Entries of type "city" go into the total list and "build" into the single list; any
        // other type is not sent.
        for (int i = 0; i < alist.Count; i++)
        {
            if (alist[i].type == "city")
            {
                proto.attr_total.Add(alist[i].attNum);
            }
            else if (alist[i].type == "build")
            {
                proto.attr_single.Add(alist[i].attNum);
            }
        }

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_get_city_build_attribute_request, proto_a, City_Build_Attribute_Response);
    }

    /// <summary>
    /// Single attributes with fieldType 1 to 9 take the int32 value. Ones outside that range are
    /// logged but still added without a value. City attributes take a string for 110 to 116 and
    /// int64 text for 132 to 144, and any other id is logged and skipped. The list is raised only
    /// for the current castle.
    /// </summary>
    private void City_Build_Attribute_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_city_build_attribute_response resp = Serialize.Gamelogic_Deserialize<s2c_get_city_build_attribute_response>(msg);
        if (resp.error_code == 0)
        {
            List<DetailAttrMsg> detailAttrMsgList = new List<DetailAttrMsg>();
            for (int i = 0; i < resp.attr_single.Count; i++)
            {
                DetailAttrMsg detail = new DetailAttrMsg();
                detail.type = "build";
                detail.attNum = resp.attr_single[i].fieldType;
                if (resp.attr_single[i].fieldType >= 1 && resp.attr_single[i].fieldType <= 9)
                {
                    detail.value = resp.attr_single[i].int32value.ToString();
                }
                else
                {
                    Log.W("属性超出范围！  typeID:{0}", resp.attr_single[i].fieldType);
                }
                detailAttrMsgList.Add(detail);
            }

            for (int i = 0; i < resp.attr_total.Count; i++)
            {
                DetailAttrMsg detail = new DetailAttrMsg();
                detail.type = "city";
                detail.attNum = resp.attr_total[i].fieldType;
                if (resp.attr_total[i].fieldType >= 110 && resp.attr_total[i].fieldType <= 116)
                {
                    detail.value = resp.attr_total[i].stringvalue;
                }
                else if (resp.attr_total[i].fieldType >= 132 && resp.attr_total[i].fieldType <= 144){
                    detail.value = resp.attr_total[i].int64value.ToString();
                }
                else{
                    Log.E("属性超出范围！  typeID:{0}", resp.attr_total[i].fieldType);
                    continue;
                }
                detailAttrMsgList.Add(detail);
            }
            if ((long)resp.city_id == DataMgr.CCastleGuid){
                EventMgr.Instance.DispatchEvent<List<DetailAttrMsg>>( EventID.RepCity_Attribute, detailAttrMsgList);
            }
        }
        else {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    #endregion

    #region 建立城市修改名字
    public void Send_Change_Name_Request(Change_Name_Type optype, int userId, int cityId, string name)
    {
        byte[] proto_a = null;
        c2s_change_name_request proto = new c2s_change_name_request();
        proto.op_type = optype;
        proto.user_id = (uint)userId;
        proto.castle_id = (uint)cityId;
        // The name passes through the sensitive word filter first. The reply only logs on success.
        proto.op_name = UIUsefulTool.FilterSensitiveWord(name);

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_change_name_request, proto_a, Change_Name_Response);
    }

    private void Change_Name_Response(byte[] msg)
    {
        s2c_change_name_response resp = Serialize.Gamelogic_Deserialize<s2c_change_name_response>(msg);
        if (resp.error_code == 0)
        {
            Log.W("修改成功！");
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion

    #region 奖励信息发送模块
    public void Send_Get_RewardInfo_Request(int userId, int cityId, int rewardType, int rewardID)
    {
        // Returns before opening the block when the same reward id was the last one requested.
        if (previousLandId == rewardID) return;
        previousLandId = rewardID;
        UIMgr.Instance.OpenReqBlock();

        byte[] proto_a = null;
        c2s_get_reward_info_request proto = new c2s_get_reward_info_request();
        proto.user_id = (uint)userId;
        proto.city_id = (uint)cityId;
        proto.reward_ptr = rewardType;
        proto.config_id = rewardID;

        proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_get_reward_info_request, proto_a, Get_RewardInfo_Response);
    }

    public void Get_RewardInfo_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_reward_info_response resp = Serialize.Gamelogic_Deserialize<s2c_get_reward_info_response>(msg);
        if (resp.error_code == 0)
        {
            // Rewards are shown only for the current castle; replies for other cities close the
            // block and nothing else.
            if ((long)resp.city_id == DataMgr.CCastleGuid) {
                UIMgr.Instance.RewardViewMgr.HandleRewardMsg(resp.reward_opr, resp.config_id, resp.reward_list.reward_list);
            }
        }
        else {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #endregion

    #region 援兵处理
    public void Check_Aid_Army_Request(int cityId)
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_check_aid_army_request proto = new c2s_check_aid_army_request
        {
            castle_id = (uint)cityId,
        };
        byte[] data = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_check_aid_army_request, data, Check_Aid_Army_Response);
    }

    /// <summary>
    /// Builds march setup data with the remaining capacity and the target location. If no march bar
    /// is free it shows the not-enough-army message and returns. Otherwise it opens the march
    /// window and asks for buff type 0 of the current castle. An error shows a localized notice,
    /// not the dialog.
    /// </summary>
    private void Check_Aid_Army_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_check_aid_army_response response = Serialize.Gamelogic_Deserialize<s2c_check_aid_army_response>(msg);
        if (response.error_id == 0)
        {
            march_pre_info pre_Info = new march_pre_info();
            pre_Info.m_type = march_Type.aid_army_go;
            pre_Info.m_Count = response.left_cap;
            pre_Info.KindomId = response.local.kingdom;
            pre_Info.Pos = new Vctor2(response.local.gird_x, response.local.gird_y);
            if (DataMgr.Instance.HasNotFreeMarchBar())
            {
                UIMgr.Instance.ShowNotHaveEnoughArmy();
                return;
            }

            UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, pre_Info);
            NetMgr.Instance.UINetCastleMsg.ReqBuffInfo(DataMgr.CCastleGuid, 0);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T(string.Format("error_{0}", response.error_id)));
        }
    }
    #endregion

    #region 援兵请求
    public void Send_Get_Aid_Info_Request()
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_get_aid_army_request proto = new c2s_get_aid_army_request();
        // Uses the current castle, so DataMgr.CurCastleInfo must be set.
        proto.castle_id = (uint)DataMgr.CurCastleInfo.GUID;

        byte[] proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_get_aid_army_request, proto_a, Send_Get_Aid_Info_Response);
    }

    /// <summary>
    /// Each player's total adds up their army counts; example: 200 and 50 give 250. The list opens
    /// the embassy window.
    /// </summary>
    private void Send_Get_Aid_Info_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_aid_army_response response = Serialize.Gamelogic_Deserialize<s2c_get_aid_army_response>(msg);
        List<Player_AidArmy> m_player_aid_list = new List<Player_AidArmy>();
        for (int i = 0; i < response.player_aid_list.Count; ++i)
        {
            Log.W("Send_Get_Aid_Info_Response response.player_aid_list[i] is null?{0},i={1}", response.player_aid_list[i] == null, i);
            Player_AidArmy m_player = new Player_AidArmy(response.player_aid_list[i].player_name, response.player_aid_list[i].arrived_time, response.player_aid_list[i].player_rank);
            m_player.aid_list = new List<Army_Info>();
            for (int j = 0; j < response.player_aid_list[i].aid_list.Count; ++j)
            {
                Army_Info mInfo = new Army_Info();
                mInfo.AID = response.player_aid_list[i].aid_list[j].aid_id;
                mInfo.ACount = response.player_aid_list[i].aid_list[j].aid_count;
                m_player.Total_Num += mInfo.ACount;
                m_player.aid_list.Add(mInfo);
            }
            m_player_aid_list.Add(m_player);
        }
        UIMgr.Instance.OpenWithList<Player_AidArmy>(EUIPage.UI_Embassy, m_player_aid_list);
    }

    /// <summary>
    /// Same request as Send_Get_Aid_Info_Request but with no block or window; the reply refills
    /// DataMgr.AidArmyList.
    /// </summary>
    public void Send_Get_Aid_Info_RequestEx()
    {
        c2s_get_aid_army_request proto = new c2s_get_aid_army_request();
        proto.castle_id = (uint)DataMgr.CurCastleInfo.GUID;

        byte[] proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_get_aid_army_request, proto_a, Send_Get_Aid_Info_ResponseEx);
    }

    private void Send_Get_Aid_Info_ResponseEx(byte[] msg)
    {
        s2c_get_aid_army_response response = Serialize.Gamelogic_Deserialize<s2c_get_aid_army_response>(msg);

        // The list is created or cleared before refilling, so a reply with no players leaves it
        // empty.
        if (DataMgr.Instance.AidArmyList == null)
        {
            DataMgr.Instance.AidArmyList = new List<Player_AidArmy>();
        }
        else
        {
            DataMgr.Instance.AidArmyList.Clear();
        }

        for (int i = 0; i < response.player_aid_list.Count; ++i)
        {
            Log.W("Send_Get_Aid_Info_Response response.player_aid_list[i] is null?{0},i={1}", response.player_aid_list[i] == null, i);
            Player_AidArmy m_player = new Player_AidArmy(response.player_aid_list[i].player_name, response.player_aid_list[i].arrived_time, response.player_aid_list[i].player_rank);
            m_player.aid_list = new List<Army_Info>();
            for (int j = 0; j < response.player_aid_list[i].aid_list.Count; ++j)
            {
                Army_Info mInfo = new Army_Info();
                mInfo.AID = response.player_aid_list[i].aid_list[j].aid_id;
                mInfo.ACount = response.player_aid_list[i].aid_list[j].aid_count;
                m_player.Total_Num += mInfo.ACount;
                m_player.aid_list.Add(mInfo);
            }
            DataMgr.Instance.AidArmyList.Add(m_player);
        }
    }

    public void Aid_Army_All_Repatriate_Request()
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_aid_army_all_repatriate_request proto = new c2s_aid_army_all_repatriate_request();
        // Sends all aid armies home from the current castle and closes the embassy window on
        // success.
        proto.castle_id = (uint)DataMgr.CurCastleInfo.GUID;

        byte[] proto_a = Serialize.GetProtocolBuffer(proto);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_aid_army_all_repatriate_request, proto_a, Aid_Army_All_Repatriate_Response);
    }

    private void Aid_Army_All_Repatriate_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_aid_army_all_repatriate_response response = Serialize.Gamelogic_Deserialize<s2c_aid_army_all_repatriate_response>(msg);
        if (response.error_code == 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_Embassy);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    public void Add_Arrive_Notify(byte[] msg)
    {
        s2c_march_arrive_ntf notify = Serialize.Gamelogic_Deserialize<s2c_march_arrive_ntf>(msg);
        // Aid scouting and aid armies both show the same notice; other march types show none.
        switch (notify.march_type)
        {
            case (int)march_Type.aid_recon:
                UIMgr.Instance.AddMainUINotify(I18N.T("union_battle_53"));
                break;
            case (int)march_Type.aid_army_go:
                UIMgr.Instance.AddMainUINotify(I18N.T("union_battle_53"));
                break;
        }
    }

    #endregion

    #region 时间到处理
    /// <summary>
    /// Asks the server to confirm one finished timer. The reply either removes the bar or sets a
    /// timer that calls this method again.
    /// </summary>
    public void Single_Time_Queue_Request(int cguId, TimeQueueType type, int barId)
    {
        c2s_single_time_queue_request protocol = new c2s_single_time_queue_request();

        protocol.city_id = (uint)cguId;
        protocol.progress_id = barId;
        protocol.operate_type = NetUsefulTool.ConvertTimeQueueType(type);

        var protoData = Serialize.GetProtocolBuffer(protocol);
        Log.DTag("progressbar", "进度条,cityid={0},type={1},barId={2},operate_type={3},时间到，向服务器发送验证请求", cguId, type, barId, protocol.operate_type);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_single_time_queue_request, protoData, Single_Time_Queue_Response);
    }

    /// <summary>
    /// Same request with no callback; SendTimeOutCheckResp only logs and passes the reply on as
    /// SingleTimeQueue.
    /// </summary>
    public void SendTimeOutCheckReq(int cityid,TimeQueueType type,int barid) {
        c2s_single_time_queue_request protocol = new c2s_single_time_queue_request();

        protocol.city_id = (uint)cityid;
        protocol.progress_id = barid;
        protocol.operate_type = NetUsefulTool.ConvertTimeQueueType(type);

        var protoData = Serialize.GetProtocolBuffer(protocol);
        Log.DTag("progressbar", "进度条,cityid={0},type={1},barId={2},operate_type={3},时间到，向服务器发送验证请求", cityid, type, barid, protocol.operate_type);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_single_time_queue_request, protoData);
    }

    public void SendTimeOutCheckResp(byte[] msg) {
        s2c_single_time_queue_response response = Serialize.Gamelogic_Deserialize<s2c_single_time_queue_response>(msg);
        Log.I("progressbar", "收到进度条时间到的验证返回消息,operate_type={0},leftTime:{1},barId:{2},cityId:{3}",
            response.operate_type, response.left_time, response.progress_id, response.city_id);
        EventMgr.Instance.DispatchEvent<s2c_single_time_queue_response>(EventID.SingleTimeQueue, response);
    }

    /// <summary>
    /// An operation type that converts to 0 is read as March. A missing bar only logs. A left time
    /// of 0 or less removes the bar. Otherwise a timer for left_time calls
    /// Single_Time_Queue_Request again, so the check repeats until the server reports it finished.
    /// </summary>
    private void Single_Time_Queue_Response(byte[] msg)
    {
        s2c_single_time_queue_response response = Serialize.Gamelogic_Deserialize<s2c_single_time_queue_response>(msg);
        Log.I("progressbar", "收到进度条时间到的验证返回消息,operate_type={0},leftTime:{1},barId:{2},cityId:{3}",
            response.operate_type, response.left_time, response.progress_id, response.city_id);
        TimeQueueType type = NetUsefulTool.ConvertProtoOperateType(response.operate_type);
        if ((int)type == 0)
        {
            type = TimeQueueType.March;
        }
        Log.I("progressbar", "TimeQueueType={0}", type);

        BaseBar mBar = DataMgr.Instance.GetCityTimeBarInfo(response.city_id, type, response.progress_id);
        if (mBar == null)
        {
            Log.ETag("progressbar", "查找不到相对应的进度条,response.city_id:{0},type:{1},response.progress_id:{2}", response.city_id, type, response.progress_id);
            return;
        }
        Log.I("progressbar", "剩余时间:{0}", response.left_time);
        if (response.left_time <= 0)
        {
            EventMgr.Instance.DispatchEvent<BaseBar>(EventID.RemoveProgressBar, mBar);
        }
        else
        {
            TimerMgr.Instance.AddTimer(() =>
            {
                Single_Time_Queue_Request(mBar.CGuID, mBar.Type, mBar.BarId);
                return false;
            }, response.left_time, 0f, 0f);
        }
    }

    #endregion

    #region 加成请求
    public void Single_Attribute_Addition_Request(int cityId, Res_Type type)
    {
        c2s_attribute_addition_request protocol = new c2s_attribute_addition_request();
        protocol.city_id = (uint)cityId;
        protocol.attr_type = (int)type;
        var protoData = Serialize.GetProtocolBuffer(protocol);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_attribute_addition_request, protoData, Single_Attribute_Addition_Response);
    }

    /// <summary>
    /// Saves one resource bonus breakdown for a city. all_add adds six parts and leaves out
    /// system_add. Example: tech 10, hero 5, race 0, item 20, vip 3, relic 2 give 40. An entry of
    /// the same type is replaced, otherwise it is appended.
    /// </summary>
    public void Single_Attribute_Addition_Response(byte[] msg)
    {
        s2c_attribute_addition_response response = Serialize.Gamelogic_Deserialize<s2c_attribute_addition_response>(msg);
        if (ResDatas == null)
        {
            ResDatas = new Dictionary<int, List<Res_Data>>();
        }

        List<Res_Data> res;
        if (!ResDatas.TryGetValue((int)response.city_id, out  res))
        {
            res = new List<Res_Data>();
        }
        Res_Data resData = new Res_Data()
        {
            type = (Res_Type)response.attr_type,
            tech_add = response.tech_add,
            hero_add = response.hero_add,
            system_add = response.system_add,
            race_add = response.race_add,
            itemBuff_add = response.itembuff_add,
            vip_add = response.vip_add,
            relics_add = response.relic_add,
            all_add = response.tech_add + response.hero_add + response.race_add + response.itembuff_add + response.vip_add + response.relic_add
        };

        int index = res.FindIndex(x => x.type == resData.type);
        if (index != -1)
        {
            res[index] = resData;
        }
        else
        {
            res.Add(resData);
        }

        // The list is written back to the dictionary because a list made for a new city is not in
        // it yet.
        ResDatas[(int)response.city_id] = res;
        EventSysteam.Raise_Up_Res_Add(resData.type);
    }

    #endregion

    #region 终结事件
    public void FinishEventRequest(int msgType)
    {
        c2s_finish_event_request request = new c2s_finish_event_request()
        {
            eventAttrID = msgType
        };
        byte[] data = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr(GameServerMessageId.MSG_ID_finish_event_request, data, FinishEventResponse);
    }

    /// <summary>
    /// On success event 401 resets the alliance help state, 400 resets the hero state and 402 hides
    /// the help card. Other ids do nothing, and an error is only logged.
    /// </summary>
    void FinishEventResponse(byte[] msg)
    {
        s2c_finish_event_response response = Serialize.Gamelogic_Deserialize<s2c_finish_event_response>(msg);
        if (response.error_code != 0)
        {
            UnityEngine.Debug.LogError("s2c_finish_event_response error_code id is :" + response.error_code);
        }
        else
        {
            switch (response.eventAttrID)
            {
                case 401: //联盟详情
                    NetMgr.Instance.UINetAlliaceMsg.UpHelpState(0);
                    EventMgr.Instance.DispatchEvent<int>(EventID.UpHelpState, 0);
                    break;
                case 400:
                    DataMgr.Instance.UpdateUserHeroState(0);
                    break;
                case 402://fire up
                    NetMgr.Instance.UINetMagicMsg.IsShowHelpCard = false;
                    break;
            }
        }
    }
    #endregion

    #region 加成更新

    /// <summary>
    /// State 0 adds the buff id if it is missing and state 1 removes it; other states and unknown
    /// castles change nothing.
    /// </summary>
    public void UpCityBuffState(byte[] msg)
    {
        s2c_Self_City_Buff_Response response = Serialize.Gamelogic_Deserialize<s2c_Self_City_Buff_Response>(msg);
        UserCastleInfo userCastleInfo = DataMgr.Instance.GetCastleInfoByGuid((int)response.castle_id);
        if (userCastleInfo == null)
            return;
        int buffId = (int)response.buff_id;
        switch (response.buff_state)
        {
            case 0:
                {
                    if (!userCastleInfo.CityBuffList.Contains(buffId))
                    {
                        userCastleInfo.CityBuffList.Add(buffId);
                    }
                    break;
                }
            case 1:
                {
                    if (userCastleInfo.CityBuffList.Contains(buffId))
                    {
                        userCastleInfo.CityBuffList.Remove(buffId);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Adds the buff id once; RespBuffInfo calls it for each buff after the castle's list is
    /// cleared.
    /// </summary>
    public void UpCityBuffState(int cityId, int buffId)
    {
        UserCastleInfo userCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (userCastleInfo == null)
            return;
        if (!userCastleInfo.CityBuffList.Contains(buffId))
        {
            userCastleInfo.CityBuffList.Add(buffId);
        }
    }

    /// <summary>
    /// Empties the castle's buff id list; an unknown city is ignored.
    /// </summary>
    public void ClearCityBuffState(int cityId)
    {
        UserCastleInfo userCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (userCastleInfo == null)
            return;
        userCastleInfo.CityBuffList.Clear();
    }
    #endregion
}
