/*
 * Client-side request and response pairs for alliance (league) features. Each public request
 * method builds a protobuf c2s message, serializes it with Serialize.GetProtocolBuffer and hands
 * it to NetMgr.Instance.SendMessageToGameSvr together with a private callback. That callback
 * deserializes the matching s2c message, writes the result into DataMgr.Instance.LeagueData,
 * ChatSytemData or this object's public lists, and then informs the UI through EventMgr events,
 * main-UI notifications or error dialogs. Several requests park a value in a private field that
 * their callback reads back later, so when two requests of one kind are in flight the later value
 * wins. Requests that call OpenReqBlock depend on their callback calling CloseReqBlock first,
 * before any branching.
 */
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

public class UIMsgAlliance {

    /// <summary>
    /// League id from the most recent join request. Both apply callbacks read it back when the
    /// server answers apply_type 2, to mark that league as applied.
    /// </summary>
    private int m_Apply_league_id;
    /// <summary>
    /// The progress bar that the last help request was sent for. Each new Send_LeagueHelp_Request
    /// overwrites it.
    /// </summary>
    private BaseBar leagueHelpedBar;
    /// <summary>
    /// Member-list filter passed to Get_LeagueMember_List_Request. The request message carries only
    /// the league id, so this value reaches listeners only through the
    /// AllianceMemberUIInitMemberInfo event.
    /// </summary>
    private int m_Type;
    /// <summary>
    /// Buy flag saved by League_Artware_List_Request and copied into the purchase info that the
    /// response builds.
    /// </summary>
    private bool m_CanBuy_ArtWare;
    /// <summary>
    /// Written only by LeagueHelpCont_Response. It stays 0 until the first response arrives. It
    /// becomes 1 when help_count is 0 or less. Otherwise it takes the server's has_time_help, or 2
    /// when that value is 0 or less.
    /// </summary>
    public int has_help_time = 0;
    /// <summary>
    /// True when the last new_card_help value was below 1. When has_help_time is also 2, the
    /// help-count event is held back.
    /// </summary>
    public bool ShowHelpStat = false;
    /// <summary>
    /// User id given to the last GetAccInfo call. The impeach request itself carries no id, so this
    /// field is the only record of the target.
    /// </summary>
    internal int accUserId;
    /// <summary>
    /// Target of the last kick request. On success the kick callback removes every member with this
    /// id from Temp_LeagueMemberData.
    /// </summary>
    private int m_userid;

    /// <summary>
    /// Search results. The search response replaces only the list that matches its search_type and
    /// leaves the other list as it was.
    /// </summary>
    public List<SearchPlayerInfo> SearchPlayerInfoGroup = new List<SearchPlayerInfo>();
    public List<SearchLeagueInfo> SearchLeagueInfoGroup = new List<SearchLeagueInfo>();
    /// <summary>
    /// Set back to true each time a block or unblock response arrives, just before the block list
    /// is requested again.
    /// </summary>
    public bool oneSendGetList = true;

    /// <summary>
    /// Block lists. s2c_get_block_player_and_league_response always clears and refills both lists
    /// together.
    /// </summary>
    public List<SearchPlayerInfo> ShieldPlayerListGroup = new List<SearchPlayerInfo>();
    public List<SearchLeagueInfo> ShieldLeagueListGroup = new List<SearchLeagueInfo>();

    /// <summary>
    /// Sends an empty request. The response alone decides whether the player is in a league.
    /// </summary>
    public void Get_SelfLeagueinfo() {
        byte[] pkt = null;

        c2s_self_league_info_request_ex msg = new c2s_self_league_info_request_ex();

        pkt = Serialize.GetProtocolBuffer<c2s_self_league_info_request_ex>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_self_league_info_request_ex, pkt, League_self_Response);
    }

    /// <summary>
    /// Stores the returned league id as the user's league id first, in both branches, so a zero id
    /// also clears it. A nonzero id is parsed and cached as the player's own league, and castle
    /// data for that league is then requested. A zero id caches an empty UserLeague.
    /// </summary>
    private void League_self_Response(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();
        s2c_self_league_info_response_ex url = Serialize.Gamelogic_Deserialize<s2c_self_league_info_response_ex>(msg);
        DataMgr.Instance.UserData.UpdateLeagueId((int)url.league_id);
        if(url.league_id != 0)
        {
            UserLeague info = NetUsefulTool.SetLeagueMsgInfo(url.league_base);
            DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(info);
            // Castle data is requested only after the self-league cache holds the new info.
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request((int)url.league_id);
        }
        else
        {
            // A fresh UserLeague replaces whatever league was cached before, so later reads of the
            // self-league info no longer see the old league.
            UserLeague info = new UserLeague();
            DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(info);
            //退出联盟的话如果处于联盟场景直接弹回城堡场景
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
            {
                SceneMgr.Instance.Change_Scene(Scene_Type.Scene_City);
            }
        }
    }

    #region 创建联盟

    /// <summary>
    /// 创建联盟请求
    /// </summary>
    /// <param name="league_name">联盟名字</param>
    /// <param name="league_tag">联盟标签</param>
    /// <param name="league_icon_id">联盟icon</param>
    /// <param name="league_type">联盟类型</param>
    public void Send_RequestCreateLeague(string league_name, string league_tag, int league_icon_id, int league_type) {
        // The blocking overlay stays up until RequestCreateLeagueCallBack closes it as its first
        // step, on success and on failure alike.
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_league_create_request msg = new c2s_league_create_request();
        msg.creat_leader_userid = (uint)DataMgr.Instance.UserData.UserId;
        msg.creat_league_name = league_name;
        msg.creat_league_tag = league_tag;
        msg.creat_league_iconid = league_icon_id;
        // The league_type argument is sent in the language field.
        msg.creat_league_language = league_type;
        // The icon id is sent twice: once as the icon and once as the flag.
        msg.creat_league_flag = league_icon_id;
        pkt = Serialize.GetProtocolBuffer<c2s_league_create_request>(msg);
        // Logs the exact field values placed in the create request.
        Log.I("net", "userid {0} name {1} tag {2} iconid {3} lan {4} flag {5}",
              msg.creat_leader_userid,
              msg.creat_league_name,
              msg.creat_league_tag,
              msg.creat_league_iconid,
              msg.creat_league_language,
              msg.creat_league_flag);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Create_request, pkt, RequestCreateLeagueCallBack);
    }

    /// <summary>
    /// On success it parses league_info and caches it as the player's own league, shows a notice,
    /// releases the bottom button, closes the join page and opens the alliance main page with the
    /// new league id. It then refreshes the main-city alliance button and requests castle data. On
    /// failure only the server error dialog appears and no cached data changes.
    /// </summary>
    private void RequestCreateLeagueCallBack(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_create_response url = Serialize.Gamelogic_Deserialize<s2c_league_create_response>(msg);

        if (url.error_code == (int)ErrorCode.NoneError)
        {
            UserLeague newLeagueInfo = NetUsefulTool.SetLeagueMsgInfo(url.league_info);
            //保存个人联盟数据
            DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(newLeagueInfo);
            //创建联盟成功提示
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_28"));

            // The join page closes without its Return: the main menu's Alliance button (2) is released here.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConstant.MoveDownBottomBtn, 2));
            // UI_AllianceNew is closed before UI_AllianceMain is opened. The league id is passed
            // as the page's int argument, taken straight from the response.
            UIMgr.Instance.Close(EUIPage.UI_AllianceNew);
            UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, (int)url.league_info.league_id);
            //刷新主城相关信息
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.MainUI_RefreshAllianceBtn, 0));
            // Castle data is requested with the id parsed into newLeagueInfo, after the cache
            // update.
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request(newLeagueInfo.LeagueID);
        }
        else
        {
            // The dialog receives the raw server error code.
            UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);
        }
    }
    #endregion

    /// <summary>
    /// 解散联盟请求
    /// </summary>
    /// <param name="userID">userid</param>
    /// <param name="leagueID">联盟id</param>
    public void Send_DestroyLeague_Request(int userID, int leagueID) {
        // Both ids are cast to uint without a check. For example, -1 becomes 4294967295 on the
        // wire.
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_league_destroy_request msg = new c2s_league_destroy_request();
        msg.user_id = (uint)userID;
        msg.league_id = (uint)leagueID;
        pkt = Serialize.GetProtocolBuffer<c2s_league_destroy_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Destroy_request, pkt, RequestDestroyLeagueCallBack);
    }

    /// <summary>
    /// Closes the blocking overlay and the manager page before the response is even read, so the
    /// page closes whether the destroy succeeded or failed.
    /// </summary>
    private void RequestDestroyLeagueCallBack(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();

        UIMgr.Instance.Close(EUIPage.UI_AllianceManger);

        s2c_league_destroy_response url = Serialize.Gamelogic_Deserialize<s2c_league_destroy_response>(msg);

        if (url.error_code == (int)ErrorCode.NoneError)
        {
            // The same SetBreakLeagueEvent call follows a successful destroy and a successful
            // quit. Only the notice text differs.
            DataMgr.Instance.LeagueData.SetBreakLeagueEvent();
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_29"));
        }
        else
        {

            UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);
        }
    }

    /// <summary>
    /// 退出联盟请求
    /// </summary>
    /// <param name="userID">userid</param>
    /// <param name="leagueID">联盟id</param>
    public void Send_RequestQuitLeague(int userID, int leagueID) {
        // Same shape as the destroy request, with its own packet type and callback.
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_league_quit_request msg = new c2s_league_quit_request();
        msg.user_id = (uint)userID;
        msg.league_id = (uint)leagueID;
        pkt = Serialize.GetProtocolBuffer<c2s_league_quit_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Quit_request, pkt, RequestQuitLeagueCallBack);
    }

    /// <summary>
    /// Like the destroy callback, it closes UI_AllianceManger before checking error_code.
    /// </summary>
    private void RequestQuitLeagueCallBack(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();

        UIMgr.Instance.Close(EUIPage.UI_AllianceManger);

        s2c_league_quit_response url = Serialize.Gamelogic_Deserialize<s2c_league_quit_response>(msg);

        if (url.error_code == (int)ErrorCode.NoneError)
        {
            // Local league state is cleared through LeagueData only when the server reports
            // success.
            DataMgr.Instance.LeagueData.SetBreakLeagueEvent();
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_30"));
        }
        else
        {

             UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);
        }

    }

    public void SearchLeagueInfo_Request(string str) {
    }

    private void SearchLeagueInfo_Response(byte[] msg) {
    }

    /// <summary>
    /// 申请加入联盟
    /// </summary>
    /// <param name="leagueID">联盟id</param>
    /// <param name="userID">userid</param>
    public void Send_Join_League_Request(int leagueID, int userID) {
        // The league id is saved before sending so that the callback can mark it as applied. A
        // second join sent before the reply arrives overwrites it.
        UIMgr.Instance.OpenReqBlock();
        m_Apply_league_id = leagueID;
        byte[] pkt = null;
        c2s_league_apply_add_request msg = new c2s_league_apply_add_request();
        msg.apply_league_id = (uint)leagueID;
        msg.apply_user_id = (uint)userID;
        pkt = Serialize.GetProtocolBuffer<c2s_league_apply_add_request>(msg);
        // Send_Join_League_Request and Send_RecommandJoin_League_Request build the same message
        // under the same packet type. They differ only in the callback that handles the reply.
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Apply_add_request, pkt, RequestLeagueApplyCallBack);
    }

    /// <summary>
    /// 推荐联盟申请
    /// </summary>
    /// <param name="leagueID"></param>
    /// <param name="userID"></param>
    public void Send_RecommandJoin_League_Request(int leagueID, int userID)
    {
        UIMgr.Instance.OpenReqBlock();
        m_Apply_league_id = leagueID;
        byte[] pkt = null;
        c2s_league_apply_add_request msg = new c2s_league_apply_add_request();
        msg.apply_league_id = (uint)leagueID;
        msg.apply_user_id = (uint)userID;
        pkt = Serialize.GetProtocolBuffer<c2s_league_apply_add_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Apply_add_request, pkt, RequestrecommendLeagueApplyCallBack);
    }

    /// <summary>
    /// apply_type 1 is handled as a completed join: league_info is cached as the player's own
    /// league, notices and events follow, and alliance chat history is requested. apply_type 2 is
    /// handled as a pending application for m_Apply_league_id. Any other apply_type with no error
    /// changes nothing.
    /// </summary>
    private void RequestrecommendLeagueApplyCallBack(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_apply_add_response url = Serialize.Gamelogic_Deserialize<s2c_league_apply_add_response>(msg);

        if (url.error_code == (int)ErrorCode.NoneError)
        {

            if (url.apply_type == 1)
            {
                UserLeague leagueInfo = NetUsefulTool.SetLeagueMsgInfo(url.league_info);
                //保存个人联盟数据
                DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(leagueInfo);
                UIMgr.Instance.AddMainUINotify(I18N.T("union_info_3"));
                //加入联盟成功提示
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.AllianceMain_GetApproveAward, 2));
                //刷新主城相关信息
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.MainUI_RefreshAllianceBtn, 0));

                // Asks for up to 50 alliance chat history entries once the new league is cached.
                ChatSytemData.Instance.Send_Chat_History_Request(new ChatSytemData.ChatHistoryDetails() { chatType = ChatMessageType.Alliance, count = 50 });

            }
            else if(url.apply_type == 2)
            {
                // Reads the league id saved at send time, not a value from the response.
                DataMgr.Instance.LeagueData.SetSimLeagueApplyed(m_Apply_league_id);
                //申请成功提示
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.NearByAllianceUIApplySuccess, true));

            }

        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);

        }
    }

    /// <summary>
    /// Follows the same apply_type branches as the recommend callback. The difference is that for
    /// apply_type 1 it raises AllianceMain_GetApproveAward both before the league is cached and
    /// again afterwards, so listeners receive that event twice.
    /// </summary>
    private void RequestLeagueApplyCallBack(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_apply_add_response url = Serialize.Gamelogic_Deserialize<s2c_league_apply_add_response>(msg);

        if (url.error_code == (int)ErrorCode.NoneError)
        {

            if(url.apply_type == 1)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.AllianceMain_GetApproveAward, 2));
                UserLeague leagueInfo = NetUsefulTool.SetLeagueMsgInfo(url.league_info);
                //保存个人联盟数据
                DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(leagueInfo); 
                UIMgr.Instance.AddMainUINotify(I18N.T("union_info_3"));
                //加入联盟成功提示
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.AllianceMain_GetApproveAward, 2));
                //刷新主城相关信息
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.MainUI_RefreshAllianceBtn, 0));
                
                ChatSytemData.Instance.Send_Chat_History_Request(new ChatSytemData.ChatHistoryDetails() { chatType = ChatMessageType.Alliance, count = 50 });

            }
            else if(url.apply_type == 2)
            {
                // If another join request was sent after this one, m_Apply_league_id holds that
                // later league id.
                DataMgr.Instance.LeagueData.SetSimLeagueApplyed(m_Apply_league_id);
                //申请成功提示
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.NearByAllianceUIApplySuccess, true));
                
            }

        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);

        }

    }

    /// <summary>
    /// 请求联盟详情通过NewCC V4.1
    /// </summary>
    /// <param name="leagueId">联盟id</param>
    public void Send_GetLeagueInfo_Request_EX(int leagueId) {
        // No blocking overlay is opened, so the UI stays usable while the details load.
        byte[] pkt = null;
        c2s_league_info_request_ex msg = new c2s_league_info_request_ex();
        msg.league_id = (uint)leagueId;
        pkt = Serialize.GetProtocolBuffer<c2s_league_info_request_ex>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Info_request_ex, pkt, LeagueInfoRequestCallBack_EX);
    }

    /// <summary>
    /// This response reports failure in error_id rather than error_code. The league is written to
    /// the self cache when its id equals SelfLeagueID and to the temp cache otherwise. The
    /// AllianceMainUIInit event carries that choice, telling listeners which cache was written.
    /// </summary>
    private void LeagueInfoRequestCallBack_EX(byte[] msg) {
        s2c_league_info_response_ex url = Serialize.Gamelogic_Deserialize<s2c_league_info_response_ex>(msg);

        if (url.error_id == (int)ErrorCode.NoneError)
        {
            UserLeague leagueInfo = NetUsefulTool.SetLeagueMsgInfo(url.league_base);
            // declare_war is copied from league_base.protocol_state on top of what
            // SetLeagueMsgInfo fills in.
            leagueInfo.declare_war = url.league_base.protocol_state;
            // Compares against the cached SelfLeagueID. When the player has no league, a response
            // for league id 0 would count as the player's own league.
            bool selfLeague = leagueInfo.LeagueID == DataMgr.Instance.LeagueData.SelfLeagueID ? true : false;
            //保存个人联盟数据
            if (selfLeague)
            {
                DataMgr.Instance.LeagueData.UpdateSelfLeagueInfo(leagueInfo);

            }
            else
            {
                DataMgr.Instance.LeagueData.UpdateTempLeagueInfo(leagueInfo);
            }
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(EventArg.AllianceMainUIInit, selfLeague));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, url.error_id);
            
        }

    }



    #region 联盟成员

    /// <summary>
    /// 联盟成员列表请求
    /// </summary>
    /// <param name="league_id">联盟id</param>
    /// <param name="Op_Type">1.全部 2.在线 3.同城</param>
    public void Get_LeagueMember_List_Request(int league_id,int Op_Type = 1) {
        // The filter is saved before sending. A second member-list request sent before the reply
        // overwrites it.
        m_Type = Op_Type;
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_league_member_info_request msg = new c2s_league_member_info_request();
        msg.league_id = (uint)league_id;
        pkt = Serialize.GetProtocolBuffer<c2s_league_member_info_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Member_info_request, pkt, Get_LeagueMember_List_Response);
    }

    /// <summary>
    /// Requests members of the player's own league. Its reply refills the same
    /// Temp_LeagueMemberData list but does not raise the member-list init event.
    /// </summary>
    public void GetMySelfLeagueMember()
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_league_member_info_request msg = new c2s_league_member_info_request();
        msg.league_id = (uint)DataMgr.Instance.LeagueData.SelfLeagueID;
        pkt = Serialize.GetProtocolBuffer<c2s_league_member_info_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Member_info_request, pkt, GetMySelfLeagueMemberResponse);
    }
    /// <summary>
    /// Clears Temp_LeagueMemberData and rebuilds it from member_list, so an empty list leaves it
    /// empty. It then sets the 3D move animation flag to true and raises the member-list init event
    /// with the saved filter.
    /// </summary>
    private void Get_LeagueMember_List_Response(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_member_info_response url = Serialize.Gamelogic_Deserialize<s2c_league_member_info_response>(msg);
        if (url.error_code == (int)ErrorCode.NoneError)
        {
            // Clearing first means members from a previously viewed league never mix with the new
            // ones.
            DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Clear();
            for (int i = 0; i < url.member_list.Count; i++)
            {
                LeagueMemberData memberInfo = new LeagueMemberData();
                memberInfo.Parse(url.member_list[i]);
                DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Add(memberInfo);
            }

            //更新某个联盟联盟成员数据(切换打开成员对话框 或者切换成员选项卡之后)
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.SetOpenWith3DMoveAnim, true));
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.AllianceMemberUIInitMemberInfo, m_Type));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);

        }

    }

    /// <summary>
    /// Rebuilds the same shared Temp_LeagueMemberData list as Get_LeagueMember_List_Response.
    /// Whichever of the two replies arrives last decides its contents. Only the animation flag
    /// event is raised, with false.
    /// </summary>
    private void GetMySelfLeagueMemberResponse(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_member_info_response url = Serialize.Gamelogic_Deserialize<s2c_league_member_info_response>(msg);
        if (url.error_code == (int)ErrorCode.NoneError)
        {
            DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Clear();
            for (int i = 0; i < url.member_list.Count; i++)
            {
                LeagueMemberData memberInfo = new LeagueMemberData();
                memberInfo.Parse(url.member_list[i]);
                DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Add(memberInfo);
            }

            //更新某个联盟联盟成员数据(切换打开成员对话框 或者切换成员选项卡之后)
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.SetOpenWith3DMoveAnim, false));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);

        }

    }

    /// <summary>
    /// 联盟请离
    /// </summary>
    /// <param name="userid">成员id</param>
    public void Remove_Leaguer_Request(int userid) {
        // Sends only the member's role id and opens no blocking overlay.
        c2s_kick_out_League_request msg = new c2s_kick_out_League_request();
        msg.role_id = (uint)userid;
        byte[] pkt = Serialize.GetProtocolBuffer<c2s_kick_out_League_request>(msg);
        // Saved before sending because the response does not identify the kicked member.
        m_userid = userid;
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Kick_Out_League_request, pkt, Kick_Out_Leaguer_Respose);
    }

    /// <summary>
    /// 弹劾账号信息
    /// </summary>
    /// <param name="userid"></param>
    public void GetAccInfo(int userid)
    {
        // The impeach-info request carries no fields. The user id stays only in accUserId.
        c2s_league_impeach_info_request msg = new c2s_league_impeach_info_request();
        byte[] pkt = Serialize.GetProtocolBuffer<c2s_league_impeach_info_request>(msg);
        this.accUserId = userid;
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_impeach_info_request, pkt, RespAccInfo);
    }

    /// <summary>
    /// Opens UI_Impeachment_pop with the whole deserialized response, including impeach_cost and
    /// last_logout_time. No error code is checked first.
    /// </summary>
    private void RespAccInfo(byte[] msg)
    {
        s2c_league_impeach_info_response url = Serialize.Gamelogic_Deserialize<s2c_league_impeach_info_response>(msg);
        Log.E("RespAccInfo impeach_cost:{0},last_logout_time:{1}", url.impeach_cost, url.last_logout_time);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Impeachment_pop, url);
    }

    /// <summary>
    /// 联盟请离回复
    /// </summary>
    /// <param name="msg">返回信息</param>
    private void Kick_Out_Leaguer_Respose(byte[] msg) {
        // A null payload leaves url null, and the test below treats a null url as success. In that
        // case the notice is shown and the member is removed locally all the same.
        s2c_kick_out_League_response url = null;
        if (msg != null)
        {
            url = Serialize.Gamelogic_Deserialize<s2c_kick_out_League_response>(msg);
        }
        if (url == null || url.error_code == (int)ErrorCode.NoneError)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_182"));

            // Walks backwards so that RemoveAt does not shift unvisited entries. For example, with
            // ids [7,3,7] and m_userid 7: i=2 is removed, i=1 is kept, i=0 is removed, which
            // leaves [3]. Every duplicate entry is removed.
            for (int i = DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Count - 1; i >= 0; i--)
            {
                if (DataMgr.Instance.LeagueData.Temp_LeagueMemberData[i].UserId == this.m_userid)
                {
                    DataMgr.Instance.LeagueData.Temp_LeagueMemberData.RemoveAt(i);
                }
            }
            // The member UI is told to redraw from the trimmed list. No fresh member list is
            // requested.
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.AllianceMemberUISetData, true));

        }
        else
        {
            // Only OtherLeaguer produces a visible notice. Every other error code is logged and
            // nothing is shown to the player.
            if (url.error_code == (int)ErrorCode.OtherLeaguer)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("union_179"));
            }
            else
            {
                Log.ETag("alliance", "Kick_Out_Leaguer_Respose errcode {0}", url.error_code);
            }
           
        }
    }


    #endregion 联盟成员
    #region 管理成员

    /// <summary>
    /// 切换成员管理
    /// </summary>
    /// <param name="userId">用户id</param>
    /// <param name="rank">官阶等级</param>
    public void Change_MemberRank_Request(int leagueId, int userId, int opType, int rank) {
        // opType and rank are sent unchanged. Checking them is left to the server's reply.
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_set_league_member_rank_request msg = new c2s_set_league_member_rank_request();
        msg.league_id = (uint)leagueId;
        msg.user_id = (uint)userId;
        msg.opt_type = opType;
        msg.rank_level = rank;
        pkt = Serialize.GetProtocolBuffer<c2s_set_league_member_rank_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Set_League_Member_Rank_request, pkt, Change_MemberRank_Respose);
    }

    /// <summary>
    /// On success it shows a notice and reloads the own league's member list. When the denial code
    /// names a rank limit, the response's rank_level is used to build a specific dialog. All other
    /// errors open the generic server error dialog.
    /// </summary>
    private void Change_MemberRank_Respose(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();
        s2c_set_league_member_rank_response url = Serialize.Gamelogic_Deserialize<s2c_set_league_member_rank_response>(msg);

        if (url.error_code == (int)ErrorCode.NoneError)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_31"));
            // Reloading calls Get_LeagueMember_List_Request with the default filter 1. That
            // overwrites m_Type, opens another blocking overlay and later raises the member-list
            // init event with filter 1.
            Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
        else if (url.error_code == (int)ErrorCode.Denyed_AssociateRankGreaterThanLeaguerRank)
        {
            int rankNum = url.rank_level;
            // The lookup key is "R" followed by the rank number. For example, rank_level 4 looks
            // up key "R4" in the union_level column.
            string rankName = ConfigMgr.Instance.getValue(21, "R" + rankNum, "union_level");
            string tips = I18N.T("union_operation_2_1");
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
                                       string.Format(tips, rankNum, rankName));
        }
        else
        {
             UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);

        }

    }

    /// <summary>
    ///  修改官阶名称请求
    /// </summary>
    /// <param name="leagueId">联盟id</param>
    /// <param name="rankLevel">等级id</param>
    /// <param name="name">修改的名称</param>
    public void Change_RankName_Request(int leagueId, int rankLevel, string name) {
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_set_league_rank_name_request msg = new c2s_set_league_rank_name_request();
        msg.league_id = (uint)leagueId;
        // Only one rank entry is sent per request.
        league_rank_info info = new league_rank_info();
        info.rank_level = rankLevel;
        info.rank_name = name;
        msg.rank_info = info;

        pkt = Serialize.GetProtocolBuffer<c2s_set_league_rank_name_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Set_League_Rank_Name_request, pkt, Change_RankName_Response);
    }

    /// <summary>
    /// 修改官阶名称回复
    /// </summary>
    /// <param name="msg">返回信息</param>
    private void Change_RankName_Response(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();
        s2c_set_league_rank_name_response url = Serialize.Gamelogic_Deserialize<s2c_set_league_rank_name_response>(msg);
        if (url.error_code == (int)ErrorCode.NoneError)
        {
            // The cached rank names change only when the response's league id matches the cached
            // league.
            UserLeague leagueInfo = DataMgr.Instance.LeagueData.UserLeagueInfo;
            if (url.league_id == leagueInfo.LeagueID)
            {
                // rank_level is treated as 1-based. Level 1 writes LeagueRackName[0] and level 5
                // writes [4], so the array needs at least rank_level entries.
                leagueInfo.LeagueRackName[url.rank_info.rank_level - 1] = url.rank_info.rank_name;
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.AllianceMainUpdateRankInfo, true));
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);
            

        }
    }

    #endregion 管理成员

    #region 联盟帮助

    /// <summary>
    /// Any state below 1 sets ShowHelpStat. For example, 0 gives true and 1 gives false.
    /// </summary>
    public void UpHelpState(int state)
    {
        ShowHelpStat = state < 1;
    }

    /// <summary>
    /// Building bars supply land id and build id, and Develop bars supply tech position and id. For
    /// any other queue type, pos_index and config_id stay at the message defaults. City, user,
    /// league and operate type are always filled. The bar is remembered in leagueHelpedBar.
    /// </summary>
    public void Send_LeagueHelp_Request(BaseBar bInfo)
    {

        leagueHelpedBar = bInfo;

        c2s_league_help_apply_request req = new c2s_league_help_apply_request();

        Log.DTag("progressbar", "帮助类型为:{0}", bInfo.Type);

        if(bInfo.Type == TimeQueueType.Building)
        {
            req.pos_index = bInfo.BuildInfo.LandID;
            req.config_id = bInfo.BuildInfo.BuildID;
            
        }
        else if(bInfo.Type == TimeQueueType.Develop)
        {
            req.pos_index = bInfo.TechInfo.PosNum;
            req.config_id = bInfo.TechInfo.ID;
        }
        // Uses DataMgr.CCastleGuid as the city. The callback finds the bar again using the city_id
        // the server sends back.
        req.city_id = (uint)DataMgr.CCastleGuid;
        req.user_id = (uint)DataMgr.Instance.UserData.UserId;
        req.league_id = (uint)DataMgr.Instance.LeagueData.SelfLeagueID;
        // Converts the client queue type to the protocol's operate type. The callback converts it
        // back with ConvertProtoOperateType.
        req.operate_type = NetUsefulTool.ConvertTimeQueueType(bInfo.Type);
        byte[] pkt = Serialize.GetProtocolBuffer<c2s_league_help_apply_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Help_apply_request, pkt, RequestLeagueHelpCallBack);
    }


    /// <summary>
    /// Rebuilds the queue type from the response and looks up the bar by city id and type. A
    /// missing bar is logged but does not stop the success notice. LeagueHelpScuess runs only when
    /// the bar was found.
    /// </summary>
    private void RequestLeagueHelpCallBack(byte[] msg)
    {
        s2c_league_help_apply_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_apply_response>(msg);

        TimeQueueType queueType = NetUsefulTool.ConvertProtoOperateType(response.operate_type);
        // List.Find returns the first bar whose CGuID and Type both match, or null when none does.
        BaseBar bInfo = DataMgr.Instance.AllBars.Find(b => b.CGuID == (long)response.city_id && b.Type == queueType); 
        if (bInfo == null)
        {
            Log.ETag("progressbar", "RequestLeagueHelpCallBack 查找不到进度条信息");
        }
        if (response.error_code == (int)ErrorCode.NoneError)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_help_14"));
            Log.I("progressbar", "联盟帮助成功,city_id:{0},operate_type:{1},queueType:{2}", response.city_id, response.operate_type, queueType);
            if(bInfo!= null)
            {
                bInfo.LeagueHelpScuess();

            }
        }
        else
        {
            Log.ETag("progressbar", "联盟帮助失败,city_id:{0},operate_type:{1},queueType:{2}", response.city_id, response.operate_type, queueType);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }

    }

    /// <summary>
    /// 处理联盟帮助减少时间通知
    /// </summary>
    /// <param name="msg"></param>
    public void LeagueHelp_TimeReduce_Notify(byte[] msg)
    {
        // Handles a server push and runs only when the server sends this notify. Local timers
        // change only when city_id equals CCastleGuid and the type is Building. Other known types
        // only choose a label. For any other city the label stays an empty string, yet the refresh
        // event and the notice below still fire.
        s2c_league_help_time_reduce_notify response = Serialize.Gamelogic_Deserialize<s2c_league_help_time_reduce_notify>(msg);
        string type = string.Empty;
        if (response.city_id == DataMgr.CCastleGuid)
        {
            TimeQueueType opType = NetUsefulTool.ConvertProtoOperateType(response.operate_type);
            switch (opType)
            {
                case TimeQueueType.Building:
                    // Looks up the Building time bar for this city by config_id. The cast yields
                    // null if the stored bar is not a BaseTimeBar.
                    BaseTimeBar bar = DataMgr.Instance.GetCityTimeBarInfo((int)response.city_id, TimeQueueType.Building, response.config_id) as BaseTimeBar;
                    if (bar != null)
                    {
                        // Passes Seconds minus time_left. For example, Seconds 600 and time_left
                        // 120 give UpdateBarTime(480).
                        bar.UpdateBarTime(bar.Seconds - response.time_left);
                        if (bar.BarObj != null)
                        {
                            // The on-screen bar object is refreshed only when one exists.
                            bar.BarObj.RefreshMove(false);
                        }
                    }
                    type = I18N.T("union_help_3");
                    break;

                case TimeQueueType.Develop:
                    type = I18N.T("union_help_4");
                    break;

                case TimeQueueType.Recover_Troop:
                    type = I18N.T("union_help_5");
                    break;

                case TimeQueueType.Recover_Trap:
                    type = I18N.T("union_help_6");
                    break;

                default:
                    
                    break;
            }

        }

        // Raised for every notify, whatever the city, so the help list can refresh that help id's
        // remaining time.
        EventMgr.Instance.DispatchEvent(new CoreEvent<ulong>(EventArg.AllianceHelpUIRefreshOneHelpLeftTime, response.help_id));
        // The helper's name fills the first slot of the localized template and the chosen type
        // label fills the second.
        UIMgr.Instance.AddMainUINotify(NotifyPicture.Tips_Icon_Help_001, I18N.T("prompt_info_84"), string.Format(I18N.T("prompt_info_32"), response.help_user_name, type));

    }

    #endregion
    #region 提供帮助


    /// <summary>
    /// 提供盟友帮助
    /// </summary>
    /// <param name="leagueid"></param>
    /// <param name="helpIDs"></param>
    public void Send_GiveLeagueHelp_Request(int leagueid, List<ulong> helpIDs)
    {
        // Copies every help id into the repeated field. An empty list sends a request with no ids.
        byte[] pkt = null;
        c2s_league_help_afford_request msg = new c2s_league_help_afford_request();
        msg.league_id = (uint)leagueid;
        for (int i = 0; i < helpIDs.Count; i++)
        {
            msg.help_id.Add(helpIDs[i]);
        }
        pkt = Serialize.GetProtocolBuffer<c2s_league_help_afford_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Help_afford_request, pkt, GiveLeagHelp_Response);
    }


    /// <summary>
    /// Can_Not_Find_Help gets its own notice. Any other error shows localized text looked up by key
    /// "error_" plus the code, for example "error_57", as a notice rather than a dialog. On success
    /// contribute and boom are shown, and a nonzero mochen adds a second notice through TimerMgr.
    /// </summary>
    private void GiveLeagHelp_Response(byte[] msg)
    {
        s2c_league_help_afford_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_afford_response>(msg);
        if (response.error_code == (int)ErrorCode.Can_Not_Find_Help)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("help_tips_1"));
        }

        else if (response.error_code != (int)ErrorCode.NoneError)
        {
            string error = I18N.T("error_" + response.error_code);
            UIMgr.Instance.AddMainUINotify(error);
        }
        else
        {
            // "N0" formats with group separators and no decimals. For example, 12345 becomes
            // "12,345" in an English culture.
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("union_help_16"), response.contribute.ToString("N0"), response.boom.ToString("N0")));
            if (response.mochen > 0)
            {
                // The mochen notice is handed to TimerMgr with arguments 1, 0, 0 instead of being
                // added straight away. The callback returns false after adding it.
                TimerMgr.Instance.AddTimer(() => {
                    UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("union_help_17"), response.mochen.ToString("N0")));
                    return false;
                }, 1, 0, 0);
                
            }
        }
    }
    #endregion
    #region 联盟求助详情列表

    /// <summary>
    /// 获取联盟求助列表
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="leagueId"></param>
    /// <param name="type"></param>
    public void Send_GetLeagueHelplist_Resquest(int userId, int leagueId, int type)
    {
        // type is passed through unchanged, and the blocking overlay is closed by
        // GetLeagHelpList_Request.
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_league_help_list_request msg = new c2s_league_help_list_request();
        msg.user_id = (uint)userId;
        msg.league_id = (uint)leagueId;
        msg.type = type;
        pkt = Serialize.GetProtocolBuffer<c2s_league_help_list_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Help_list_request, pkt, GetLeagHelpList_Request);
    }
    /// <summary>
    /// Builds a fresh list on every reply and keeps only entries whose Parse returns true. That
    /// list, possibly empty, is sent in the AllianceHelpUIRefreshList event.
    /// </summary>
    private void GetLeagHelpList_Request(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_help_list_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_list_response>(msg);
        if (response.error_code == (int)ErrorCode.NoneError)
        {
            List<AllianceHelpInfo> helpInfo = new List<AllianceHelpInfo>();
            for (int i = 0; i < response.help_list.Count; i++)
            {
                AllianceHelpInfo info = new AllianceHelpInfo();
                if (info.Parse(response.help_list[i]))
                {
                    helpInfo.Add(info);
                }
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<List<AllianceHelpInfo>>(EventArg.AllianceHelpUIRefreshList, helpInfo));
        }
        else
        {
             UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
            

        }
    }
    #endregion
    #region 提供一键帮助次数

    /// <summary>
    /// 获取帮助次数
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="leagueId"></param>
    public void Send_Get_LeagueHelpCount_request(int userId, int leagueId)
    {
        // No blocking overlay. LeagueHelpCont_Response updates has_help_time and ShowHelpStat.
        byte[] pkt = null;
        c2s_league_help_num_request msg = new c2s_league_help_num_request();
        msg.user_id = (uint)userId;
        msg.league_id = (uint)leagueId;
        pkt = Serialize.GetProtocolBuffer<c2s_league_help_num_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Help_num_request, pkt, LeagueHelpCont_Response);
    }
    /// <summary>
    /// Public, so it can also be invoked as a handler outside the request it was sent with. For
    /// example, with help_count 3, has_time_help 0 and new_card_help 0, has_help_time becomes 2 and
    /// ShowHelpStat becomes true, so no event fires. With help_count 3 and has_time_help 5,
    /// has_help_time becomes 5 and the event carries 3.
    /// </summary>
    public void LeagueHelpCont_Response(byte[] msg)
    {
        s2c_league_help_num_response response = Serialize.Gamelogic_Deserialize<s2c_league_help_num_response>(msg);

        // ShowHelpStat is updated before the early return, so it changes even when help_count is 0
        // or less.
        UpHelpState(response.new_card_help);
        has_help_time = 1;

        // With no help available, the count, 0 or less, is still dispatched and has_help_time
        // stays 1.
        if (response.help_count <= 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.AllianceHelp_GetNumber, response.help_count));
            return;
        }

        // A server has_time_help of 2 cannot be told apart from the fallback 2 set for values of 0
        // or less.
        has_help_time = response.has_time_help <= 0 ? 2 : response.has_time_help;
        
        if (has_help_time == 2 && ShowHelpStat) return;

        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventArg.AllianceHelp_GetNumber, response.help_count));

    }



    #endregion


    #region 联盟邀请
    /// <summary>
    /// operType is sent as is. IsAutoAccept is set only from the opt_type the server sends back.
    /// </summary>
    public void Send_Switch_MemberAllpy_Request(int leagueId, int operType)
    {
        byte[] pkt = null;
        c2s_league_recruit_member_request msg = new c2s_league_recruit_member_request();
        msg.league_id = (uint)leagueId;
        msg.opt_type = operType;
        pkt = Serialize.GetProtocolBuffer<c2s_league_recruit_member_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Member_Recruit_request, pkt, Switch_MemberAllpy_Response);
    }

    private void Switch_MemberAllpy_Response(byte[] msg)
    {
        s2c_league_recruit_member_response response = Serialize.Gamelogic_Deserialize<s2c_league_recruit_member_response>(msg);
        if (response.error_code == (int)ErrorCode.NoneError)
        {
            Log.W("切换联盟开关成功！");
            // Only opt_type 1 turns auto-accept on. Every other value, including 0, turns it off.
            DataMgr.Instance.LeagueData.UserLeagueInfo.IsAutoAccept = response.opt_type == 1 ? true : false;
        }
        else
        {
             UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
            

        }
    }

    public void Send_Get_InvitPlayer_Info_Request()
    {
    }

    #endregion



    /// <summary>
    /// 编辑描述请求
    /// </summary>
    /// <param name="leagueid">联盟id</param>
    /// <param name="strValue">编辑内容</param>
    public void Send_Edit_League_Describe_Request(int leagueid, string strValue) {
        // Sends the new text without a blocking overlay. The cached description changes only once
        // the server replies with success.
        byte[] pkt = null;
        c2s_change_league_describe_request msg = new c2s_change_league_describe_request();
        msg.league_id = (uint)leagueid;
        msg.league_des = strValue;
        pkt = Serialize.GetProtocolBuffer<c2s_change_league_describe_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Change_League_Describe, pkt, Send_Edit_League_Describe_Response);
    }

    private void Send_Edit_League_Describe_Response(byte[] msg) {
        s2c_change_league_describe_response url = Serialize.Gamelogic_Deserialize<s2c_change_league_describe_response>(msg);
        if (url.error_code == (int)ErrorCode.NoneError)
        {
            // Stores the description text the server sends back, not the text that was submitted.
            DataMgr.Instance.LeagueData.UpdateUserLeagueDescribe(url.league_des);
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_33"));
            
        }
        else
        {
             UIMgr.Instance.PopupServerErrorDialog(null, url.error_code);
            

        }
    }
    #region 玩家与联盟

    /// <summary>
    /// search_type travels both ways. The response is matched against ErrorCode.eFindPlayerType and
    /// eFindLegaType to decide which list to replace.
    /// </summary>
    public void c2s_search_player_or_league_request(int search_type,string content)
    {
        byte[] pkt = null;
        c2s_search_player_or_league_request msg = new c2s_search_player_or_league_request();
        msg.search_type = search_type;
        msg.search_name = content;
        pkt = Serialize.GetProtocolBuffer<c2s_search_player_or_league_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Search_Player_Or_League_request, pkt, s2c_search_player_or_league_response);
    }

    /// <summary>
    /// Replaces only the list matching the response's search_type. The AllicSearchInfoReturn event
    /// is raised with that type even when it matches neither constant, in which case no list
    /// changes.
    /// </summary>
    private void s2c_search_player_or_league_response(byte[] msg)
    {
        s2c_search_player_or_league_response response = Serialize.Gamelogic_Deserialize<s2c_search_player_or_league_response>(msg);
        if (response.search_type == (int)ErrorCode.eFindPlayerType)
        {
            SearchPlayerInfoGroup.Clear();
            SearchPlayerInfoGroup.AddRange(response.player_list);
        }
        else if(response.search_type == (int)ErrorCode.eFindLegaType)
        {
            SearchLeagueInfoGroup.Clear();
            SearchLeagueInfoGroup.AddRange(response.league_list);
        }
        EventSysteam.Raises_AllicSearchInfoReturn(response.search_type);
    }

    /// <summary>
    /// 屏蔽玩家或联盟 1的时候为屏蔽 其他为解除屏蔽
    /// </summary>
    /// <param name="opt_type">屏蔽类型</param>
    /// <param name="block_type">屏蔽玩家或联盟</param>
    public void c2s_block_player_or_league_request(int opt_type, int block_type,int _id)
    {
        // The id is cast to uint, and block_type chooses whether it names a player or a league.
        byte[] pkt = null;
        c2s_block_player_or_league_request msg = new c2s_block_player_or_league_request();
        msg.opt_type = opt_type;
        msg.block_type = block_type;
        msg.opt_id = (uint)_id;
        pkt = Serialize.GetProtocolBuffer<c2s_block_player_or_league_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Block_Player_Or_League_request, pkt, s2c_block_player_or_league_response);
    }

    /// <summary>
    /// Re-requests the whole block list before checking error_code, so the lists are refetched
    /// after failures too. On success the chat shield list is updated only for player blocks.
    /// League blocks leave it untouched.
    /// </summary>
    private void s2c_block_player_or_league_response(byte[] msg)
    {
        s2c_block_player_or_league_response response = Serialize.Gamelogic_Deserialize<s2c_block_player_or_league_response>(msg);

        oneSendGetList = true;
        c2s_get_block_player_and_league_request();
        if (response.error_code == (int)ErrorCode.NoneError)
        {
            if(response.block_type == (int)ErrorCode.eFindPlayerType)
            {
                if(response.opt_type == 1)
                {
                    ChatSytemData.Instance.shieldUserList.Add((int)response.opt_id);
                    
                }
                else
                {
                    // Removes one occurrence of opt_id from the chat shield list.
                    ChatSytemData.Instance.shieldUserList.Remove((int)response.opt_id);
                }
            }
        }
        else
        {

            // The error dialog prints the literal label "error_id：" followed by the numeric code.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
                       string.Format(I18N.T("prompt_info_57"), "error_id：", response.error_code));

        }
    }
    /// <summary>
    /// 请求屏蔽玩家或联盟列表
    /// </summary>
    public void c2s_get_block_player_and_league_request()
    {
        // The request carries no fields. The server returns the full player and league block lists
        // at once.
        byte[] pkt = null;
        c2s_get_block_player_and_league_request msg = new c2s_get_block_player_and_league_request();
        pkt = Serialize.GetProtocolBuffer<c2s_get_block_player_and_league_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Get_Block_Player_And_League_request, pkt, s2c_get_block_player_and_league_response);
    }

    /// <summary>
    /// Clears both lists before refilling, so an entry that is no longer blocked disappears. It
    /// relies on response.player_list and response.league_list both being present.
    /// </summary>
    private void s2c_get_block_player_and_league_response(byte[] msg)
    {
        s2c_get_block_player_and_league_response response = Serialize.Gamelogic_Deserialize<s2c_get_block_player_and_league_response>(msg);
        //屏蔽玩家
        ShieldPlayerListGroup.Clear();
        ShieldLeagueListGroup.Clear();
        ShieldPlayerListGroup.AddRange(response.player_list.player_info);
        ShieldLeagueListGroup.AddRange(response.league_list.league_info);
        EventSysteam.Raises_ShieldListReturn();
    }



    #endregion

    #region 联盟旗帜 -v4.0
    /// <summary>
    /// convert_Flag_info is called on _info with _info itself as the argument.
    /// </summary>
    public void Set_League_Flag_Request(LeagueFlagInfo _info)
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_set_league_flag_request msg = new c2s_set_league_flag_request();
        msg.flag_info = _info.convert_Flag_info(_info);
        pkt = Serialize.GetProtocolBuffer<c2s_set_league_flag_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_League_Flag_request, pkt, Set_League_Flag_Response);
    }

    /// <summary>
    /// On success the cached LeagueFlag is replaced with one built from the server's flag_info. Two
    /// refresh events fire, a notice is shown, and then the flag page and the manager page are
    /// closed, in that order. On failure both pages stay open.
    /// </summary>
    void Set_League_Flag_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_set_league_flag_response response = Serialize.Gamelogic_Deserialize<s2c_set_league_flag_response>(msg);
        if (response.error_code == (int)ErrorCode.NoneError)
        {
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag = new LeagueFlagInfo(response.flag_info);

            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.AllianceManagerFlagUpData, true));
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventArg.AllianceFlagManagementUIInfo, true));

            UIMgr.Instance.AddMainUINotify(I18N.T("union_flag_6"));
            UIMgr.Instance.Close(EUIPage.UI_Alliance_FlagManagement);
            UIMgr.Instance.Close(EUIPage.UI_AllianceManger);
        }
        else
        {
             UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);


        }
    }
    #endregion
    #region 联盟订单-job

    /// <summary>
    /// Uses DataMgr.CurCastleInfo.GUID as the city id, whereas the help requests above use
    /// DataMgr.CCastleGuid.
    /// </summary>
    public void League_Indent_list_Request()
    {
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_indent_list_request msg = new c2s_indent_list_request();
        msg.city_id = (uint)DataMgr.CurCastleInfo.GUID;
        pkt = Serialize.GetProtocolBuffer<c2s_indent_list_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Indent_list_request, pkt, League_Indent_list_Response);
    }

    /// <summary>
    /// UI_Alliance_ACC_Order always opens, whatever the result. A nonzero indent_id fills the order
    /// id, reward item and artware list. An indent_id of 0 fills only Update_Time from flushCD and
    /// leaves list_Ainfo unset.
    /// </summary>
    void League_Indent_list_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_indent_list_response response = Serialize.Gamelogic_Deserialize<s2c_indent_list_response>(msg);
        Alliance_Order_Info _info = new Alliance_Order_Info();
        if (response.indent_id != 0)
        {
            _info.indent_id = (int)response.indent_id;
            _info.Reward_id = (int)response.itemID;
            _info.list_Ainfo = new List<Artware_Info>();
            for (int i = 0; i<response.artware_list.Count;i++)
            {
                Artware_Info ware_info = new Artware_Info();
                ware_info.table_id = (int)response.artware_list[i].table_id;
                ware_info.state = (int)response.artware_list[i].state;
                // State 1 copies left and total time and state 2 copies quality. Any other state
                // keeps only the table id and state.
                switch(response.artware_list[i].state)
                {
                    case 1:
                        ware_info.left_time = response.artware_list[i].left_time;
                        ware_info.total_time = response.artware_list[i].total_time;
                        break;
                    case 2:
                        ware_info.quality = (int)response.artware_list[i].quality;
                        break;
                }
                _info.list_Ainfo.Add(ware_info);
            }
        }
        else
        {
            _info.Update_Time = (int)response.flushCD;
        }
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Alliance_ACC_Order,_info);

    }
    /// <summary>
    /// The buy flag is saved before sending because the artware list response does not carry it.
    /// </summary>
    public void League_Artware_List_Request(int _id, bool CanBuy)
    {
        m_CanBuy_ArtWare = CanBuy;
        UIMgr.Instance.OpenReqBlock();
        byte[] pkt = null;
        c2s_artware_list_request msg = new c2s_artware_list_request();
        msg.table_id = (uint)_id;
        pkt = Serialize.GetProtocolBuffer<c2s_artware_list_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Artware_list_request, pkt, League_Artware_List_Response);
    }

    /// <summary>
    /// Builds an Acc_Purchase_Info holding the saved buy flag plus one ArtwareSell_Info per sell
    /// entry. Each unsigned field is cast to int in constructor order: table id, quality, isLeague,
    /// seller name, posK, posX, posY.
    /// </summary>
    void League_Artware_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_artware_list_response response = Serialize.Gamelogic_Deserialize<s2c_artware_list_response>(msg);
        Acc_Purchase_Info _info = new Acc_Purchase_Info();
        _info._Can_Buy = m_CanBuy_ArtWare;
        for(int i = 0;i<response.sell_list.Count;i++)
        {
            ArtwareSell_Info _Ainfo = new ArtwareSell_Info(
                (int)response.sell_list[i].table_id,
                (int)response.sell_list[i].quality,
                (int)response.sell_list[i].isLeague,
                response.sell_list[i].seller_name,
                (int)response.sell_list[i].posK,
                (int)response.sell_list[i].posX,
                (int)response.sell_list[i].posY);
            _info.list_info.Add(_Ainfo);
        }

    }

    /// <summary>
    /// The order id is cast to uint. The blocking overlay is closed by
    /// League_Indent_Finish_Response.
    /// </summary>
    public void League_Indent_Finish_Request(int id)
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_indent_finish_request msg = new c2s_indent_finish_request();
        msg.indent_id = (uint)id;
        byte[] pkt = Serialize.GetProtocolBuffer<c2s_indent_finish_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)NetPkgNumType.PKG_Indent_finish_request, pkt, League_Indent_Finish_Response);
    }

    void League_Indent_Finish_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_indent_finish_response response = Serialize.Gamelogic_Deserialize<s2c_indent_finish_response>(msg);
        // Success is recognized by error_id equal to 0 here, rather than by comparing with
        // ErrorCode.NoneError.
        if(response.error_id == 0)
        {
            // Reward fields are passed in the order silver, league fund, manuscript, item id and
            // item count, each cast to int.
            Indent_Reward_Info info = new Indent_Reward_Info((int)response.award_info.silver,(int)response.award_info.leagueFund,(int)response.award_info.manuscript,(int)response.award_info.itemID,(int)response.award_info.itemCount);

            EventMgr.Instance.DispatchEvent(new CoreEvent<Indent_Reward_Info>(EventArg.AlliancemainUI_OperationSuccess,info));
        }
        else
        {
            // Failure shows the server error dialog with error_id, and no reward event is raised.
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    #endregion
}
