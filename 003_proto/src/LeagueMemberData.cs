/*
 * Holds one league-related player entry and drives its list row. One Parse overload fills the
 * properties from a server record; Init then draws the row and shows the buttons for the chosen
 * list type, and those buttons send league requests. Each request is serialized and sent with a
 * callback that deserializes the reply and shows either a notice or a server error dialog. On
 * success the callback dispatches a league event carrying this object. DestroyTrans removes the
 * row's object.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class LeagueMemberData : UiMonoClazz
{
    private Transform _trans;

    private int _playerId;
    public int UserId { get; private set; }
    public string Name { get; private set; }
    public int VipLv { get; private set; }
    public int LeagueId { get; private set; }
    public int Fighting { get; private set; }
    public int IconId { get; private set; }
    public string Sign { get; private set; }
    public long KillNum { get; private set; }
    public int LeagueRank { get; private set; }
    public int ApplyTime { get; private set; }
    public int LeaveTime { get; private set; }
    public int LoginTime { get; private set; }
    public List<int> RaceList { get; private set; }

    /// <summary>
    /// Player names may arrive as JSON. When JsonTool reports the new form, the display name and
    /// VIP level come from its name and vip_level values. Otherwise the raw string is the name, and
    /// VipLv keeps its previous value (0 on a fresh object).
    /// </summary>
    public void Parse(SearchPlayerInfo info)
    {
        JsonTool Tool = new JsonTool(info.player_name);

        if(Tool.GetIsNew())
        {
            UserId = info.player_id;
            Name = Tool.GetJsonValue("name").ToString();
            IconId = info.player_icon;
            Fighting = info.player_power;
            // int.Parse throws if vip_level is not an integer string, so a malformed value stops
            // the parse after the earlier properties are already set.
            VipLv = int.Parse(Tool.GetJsonValue("vip_level").ToString());
        }
        else
        {
            UserId = info.player_id;
            Name = info.player_name;
            IconId = info.player_icon;
            Fighting = info.player_power;
        }
    }

    /// <summary>
    /// The fullest overload: besides identity and power, it fills league id, rank, kill count,
    /// signature, login and logout times, and the race list, which is the record's own list, not a
    /// copy.
    /// </summary>
    public void Parse(league_member_info info)
    {

        JsonTool Tool = new JsonTool(info.user_name);

        if(Tool.GetIsNew())
        {
            // user_id and league_id are narrowed by casts; in an unchecked context, ids above
            // int.MaxValue wrap to negative values.
            UserId = (int)info.user_id;
            LeagueId = (int)info.league_id;
            Name = Tool.GetJsonValue("name").ToString();
            IconId = info.head_id;
            KillNum = info.kill_num;
            LeagueRank = info.rank_level;
            Sign = info.sign_info;
            Fighting = info.user_power;
            LeaveTime = info.last_logout_time;
            LoginTime = info.last_login_time;
            RaceList = info.race_list;
            VipLv = int.Parse(Tool.GetJsonValue("vip_level").ToString());
        }
        else
        {
            UserId = (int)info.user_id;
            LeagueId = (int)info.league_id;
            Name = info.user_name;
            IconId = info.head_id;
            KillNum = info.kill_num;
            LeagueRank = info.rank_level;
            Sign = info.sign_info;
            Fighting = info.user_power;
            LeaveTime = info.last_logout_time;
            LoginTime = info.last_login_time;
            RaceList = info.race_list;
        }
    }

    /// <summary>
    /// Record from the invite search; like the SearchPlayerInfo overload, it sets only id, name,
    /// icon, power and, in the JSON form, VIP level.
    /// </summary>
    public void Parse(PlayerInvitInfo info)
    {
        JsonTool Tool = new JsonTool(info.name);

        if(Tool.GetIsNew())
        {
            UserId = (int)info.user_id;
            Name = Tool.GetJsonValue("name").ToString();
            IconId = info.icon;
            Fighting = info.power;
            VipLv = int.Parse(Tool.GetJsonValue("vip_level").ToString());
        }
        else
        {
            UserId = (int)info.user_id;
            Name = info.name;
            IconId = info.icon;
            Fighting = info.power;
        }
    }

    /// <summary>
    /// Join applications add signature, kill count and application time; league id, rank and login
    /// times stay unset.
    /// </summary>
    public void Parse(league_apply_info info)
    {

        JsonTool apply_name = new JsonTool(info.apply_name);

        if(apply_name.GetIsNew())
        {
            UserId = (int)info.apply_id;
            Name = apply_name.GetJsonValue("name").ToString();
            IconId = info.apply_icon;
            Sign = info.apply_sign;
            Fighting = info.apply_power;
            KillNum = info.apply_killnum;
            ApplyTime = info.apply_time;
            VipLv = int.Parse(apply_name.GetJsonValue("vip_level").ToString());
        }
        else
        {
            UserId = (int)info.apply_id;
            Name = info.apply_name;
            IconId = info.apply_icon;
            Sign = info.apply_sign;
            Fighting = info.apply_power;
            KillNum = info.apply_killnum;
            ApplyTime = info.apply_time;
        }
    }

    /// <summary>
    /// Replaces the parsed name; outside Parse, this is the only way to change Name.
    /// </summary>
    public void SetNameByOut(string value)
    {
        Name = value;
    }

    /// <summary>
    /// A missing button path is ignored, and a null callback leaves the button's click handler
    /// untouched.
    /// </summary>
    private void SetBtnView(Transform parent,string path,string btnStr,EventDelegate.Callback method)
    {
        UIButton btn = GetElement<UIButton>(parent,path);

        if(btn == null)
            return;

        btn.gameObject.SetActive(true);

        GetElement<UILabel>(btn.transform,"Label").text = btnStr;

        if(method != null) {
            SetButtonClickEvent(btn,method);
        }
    }

    private void ClickInvite()
    {
        ReqInvitePlayer();
    }

    private void ClickCancel()
    {
        ReqCancelInvite();
    }

    private void ClickPermitJoin()
    {
        // Accept and refuse send the same request and differ only in the generate_op_type value,
        // both using _playerId, which Init sets only for the invite and apply list types.
        ReqJoinOption(_playerId, DataMgr.Instance.LeagueData.SelfLeagueID, (int)generate_op_type.GENERATE_OP_TYPE_ACCEPT);
    }

    private void ClickRefuseJoin()
    {
        ReqJoinOption(_playerId, DataMgr.Instance.LeagueData.SelfLeagueID, (int)generate_op_type.GENERATE_OP_TYPE_REFUSE);
    }

    /// <summary>
    /// 请求 取消邀请玩家
    /// </summary>
    private void ReqCancelInvite()
    {
        // Revoking and inviting identify the player by UserId cast to uint, while the join
        // approval takes its id as a parameter.
        c2s_revoke_invite_request req = new c2s_revoke_invite_request();
        req.user_id = (uint)UserId;

        byte[] bytes = Serialize.GetProtocolBuffer<c2s_revoke_invite_request>(req);
        NetMgr.Instance.SendMessageToGameSvr(GameEvent.C2S_REQUEST_REVOKE_INVITE, bytes, RespCancelInvite);
    }

    /// <summary>
    /// 请求 同意/拒绝 加入公会请求
    /// </summary>
    private void ReqJoinOption(int userid,int leagueid,int opType)
    {
        c2s_approval_join_league_request req = new c2s_approval_join_league_request();
        req.league_id = (uint)leagueid;
        req.reply_id = (uint)userid;
        req.reply_type = opType;

        byte[] bytes = Serialize.GetProtocolBuffer<c2s_approval_join_league_request>(req);
        NetMgr.Instance.SendMessageToGameSvr(GameEvent.C2S_APPROVAL_JOIN_LEAGUE, bytes, RespJoinOption);

    }

    /// <summary>
    /// 请求 邀请玩家
    /// </summary>
    private void ReqInvitePlayer()
    {
        c2s_league_invite_request req = new c2s_league_invite_request();
        req.user_id = (uint)UserId;

        byte[] bytes = Serialize.GetProtocolBuffer<c2s_league_invite_request>(req);
        // Only the invite request blocks input; RespInvitePlayer closes the block before
        // processing, so an error reply still unblocks the screen.
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr(GameEvent.C2S_REQUEST_LEAGUE_INVITE, bytes, RespInvitePlayer);
    }

    private void RespCancelInvite(byte[] msg)
    {
        s2c_revoke_invite_response resp = Serialize.Gamelogic_Deserialize<s2c_revoke_invite_response>(msg);
        ProcessRevokeInite(resp);
    }

    private void RespJoinOption(byte[] msg)
    {
        s2c_approval_join_league_response resp = Serialize.Gamelogic_Deserialize<s2c_approval_join_league_response>(msg);
        ProcessJoinOption(resp);

    }

    private void RespInvitePlayer(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_invite_response req = Serialize.Gamelogic_Deserialize<s2c_league_invite_response>(msg);
        ProcessLeagueInvite(req);
    }

    private void ProcessJoinOption(s2c_approval_join_league_response response)
    {
        if(response.error_code == 0)
        {
            string msg = string.Empty;
            // Results 0, 1 and 2 each select a different notice key, and the notice text is
            // formatted with this member's Name.
            switch(response.results)
            {
            case 0:
                msg = "alliance_administration_1_2_3";
                break;
            case 1:
                msg = "alliance_administration_1_2_1";
                break;
            case 2:
                msg = "alliance_administration_1_2_2";
                break;
            }
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T(msg),Name),false);
            // Success raises two events: first the reply id for join-record views, then this
            // object for member lists.
            EventMgr.Instance.DispatchEvent(new CoreEvent<ulong>(GameEvent.ViewJoinRecordNotice, response.reply_id));
            EventMgr.Instance.DispatchEvent(new CoreEvent<LeagueMemberData>(GameEvent.LEAGUE_MEMBER_OPTION, this));
        }
        else{
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }

    }

    private void ProcessRevokeInite(s2c_revoke_invite_response resp)
    {
        if(resp.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_info_4"),false);
            EventMgr.Instance.DispatchEvent(new CoreEvent<LeagueMemberData>(GameEvent.LEAGUE_MEMBER_CANCEL, this));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    private void ProcessLeagueInvite(s2c_league_invite_response resp)
    {
        if (resp.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("union_info_5"), false);
            EventMgr.Instance.DispatchEvent(new CoreEvent<LeagueMemberData>(GameEvent.LEAGUE_MEMBER_OPTION, this));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    public void Init(Transform trans,int curSelType)
    {
        _trans = trans;
        trans.name = UserId.ToString();
        // Icon, name and power are drawn before the switch, so every list type shows them;
        // Fighting fills a localized format string.
        GetElement<Transform>(trans, "spr_icon").SetPlayerHeadIconGroup("icon", IconId, VipLv);
        GetElement<UILabel>(trans,"lbl_name").text = Name;
        GetElement<UILabel>(trans,"lbl_Power").text = string.Format(I18N.T("alliance_administration_1_1_3"),Fighting);

        // Any other curSelType shows no buttons and leaves _playerId unchanged.
        switch(curSelType)
        {
            //邀请玩家
            case (int)eLeagueMemberType.CAN_INVITE:
                _playerId = UserId;
                SetBtnView(trans,"Btn_invite",I18N.T("alliance_administration_1_1_1"),ClickInvite);

                break;
            //已邀请玩家
            case (int)eLeagueMemberType.APPLY_INVITE:
                _playerId = UserId;
                SetBtnView(trans,"Btn_permit",I18N.T("alliance_5"),ClickPermitJoin);
                SetBtnView(trans,"Btn_refuse",I18N.T("alliance_6"),ClickRefuseJoin);
                break;
            //邀请记录
            case (int)eLeagueMemberType.HAS_INVITE:
                // The invite-record case does not set _playerId; ClickCancel revokes by UserId
                // instead.
                SetBtnView(trans,"Btn_invited",I18N.T("alliance_administration_1_3_1"),ClickCancel);
                break;
        }
    }

    public void DestroyTrans()
    {
        // _trans is cleared after the object is destroyed, so a second call does nothing.
        if (_trans)
        {
            _trans.DestroyImmediateObj();
            _trans = null;
        }
    }
}
