/*
 * Runs an alliance administration window with three tabs: invite players through a search, view
 * join applications, and view sent invites. Choosing a tab clears the shared grid. It then either
 * shows the search input or sends a list request to the game server. Each response is parsed into
 * LeagueMemberData rows and drawn by ShowPlayerList. The event handlers registered in
 * addEventListener remove single rows when an invite is revoked or sent, or when an applicant item
 * is destroyed. _curSelType records the active tab and is passed to each row.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;


public class UIAllianceInvitMgr:UIBase
{
    #region UI
    GameObject _inputPanel;
    Transform _playerItem;
    GameObject _infoPanel;
    UIGrid _mInvitorGrid;

    UILabel _inputLabel;
    UILabel _searchButtonLable;
    /// <summary>
    /// Holds the active tab's RequestType cast to int; the toggle handlers compare against it to
    /// skip reloading the tab already shown, and ShowPlayerList hands it to every row's Init.
    /// </summary>
    int _curSelType;
    UIButton _btnClose;
    UIToggle _togSendInvite;
    UIToggle _togInvitor;
    UIToggle _togInviteRecord;
    #endregion
    public override void Open(UIData uidata , object data = null)
    {
        base.Open(uidata,data);       
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[]{"AllianceInvitMgrUI"});
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<ulong>(EventTypeEnum.DestroyAllianceInvitorItem, DeleteInvitorItemFunc);
        EventMgr.Instance.AddEventListener<LeagueMemberData>(EventTypeEnum.AllianceInvitorRevoke, RevokeIniteFunc);
        EventMgr.Instance.AddEventListener<LeagueMemberData>(EventTypeEnum.AllianceInvitSendd, SendIniteSucFunc);
        EventSysteam.SearchInfo += new EventSysteam.SearchInfo_Handle(SelectPlayer);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ulong>(EventTypeEnum.DestroyAllianceInvitorItem, DeleteInvitorItemFunc);
        EventMgr.Instance.RemoveEventListener<LeagueMemberData>(EventTypeEnum.AllianceInvitorRevoke,RevokeIniteFunc);
        EventMgr.Instance.RemoveEventListener<LeagueMemberData>(EventTypeEnum.AllianceInvitSendd,SendIniteSucFunc);
        // A freshly built delegate still unsubscribes, because delegate equality compares target
        // and method rather than instance.
        EventSysteam.SearchInfo -= new EventSysteam.SearchInfo_Handle(SelectPlayer);
    }

    protected override void fillContent()
    {
        _inputPanel = getChild("TotalPanel/Ipt_Search").gameObject;
        _infoPanel = getChild("TotalPanel/InfoPanel").gameObject;
        _mInvitorGrid = getElement<UIGrid>(_infoPanel.transform, "ScrollView/Grid");
        _playerItem = getChild("Item");
        
        getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("alliance_administration_name_1");
        getElement<UILabel>("TotalPanel/Send_Invit/Label").text = I18N.T("alliance_administration_1_1");
        getElement<UILabel>("TotalPanel/Invitor/Label").text = I18N.T("alliance_administration_1_2");
        getElement<UILabel>("TotalPanel/Invit_record/Label").text = I18N.T("alliance_administration_1_3");

        getElement<UILabel>("TotalPanel/Send_Invit/Btn_send_Invit/Label").text = I18N.T("alliance_administration_1_1");
        getElement<UILabel>("TotalPanel/Invitor/Btn_Invitor/Label").text = I18N.T("alliance_administration_1_2");
        getElement<UILabel>("TotalPanel/Invit_record/Btn_record/Label").text = I18N.T("alliance_administration_1_3");


        _btnClose = getElement<UIButton>("Top/BuildFin/Btn_Return");
        SetButtonClickEvent(_btnClose, BtnClose);

        GameObject block1 = getElement<UIButton>("TotalPanel/Invit_Block").gameObject;
        block1.SetActive(false);


        _togSendInvite = getElement<UIToggle>("TotalPanel/Send_Invit");
        // NGUI raises onChange both when a toggle turns on and when it turns off, which is why
        // each handler first checks its toggle's value.
        _togSendInvite.onChange.Add(new EventDelegate(ClickSendInviteTog));
        _togInvitor = getElement<UIToggle>("TotalPanel/Invitor");
        _togInvitor.onChange.Add(new EventDelegate(ClickInvitorTog));
        _togInviteRecord = getElement<UIToggle>("TotalPanel/Invit_record");
        _togInviteRecord.onChange.Add(new EventDelegate(ClickRecordTog));

        _inputLabel = getElement<UILabel>("TotalPanel/Ipt_Search/Label");
        _searchButtonLable = getElement<UILabel>("TotalPanel/Ipt_Search/Btn_Search/Label");
        _inputLabel.text = I18N.T("union_info_1");
        _searchButtonLable.text = I18N.T("alliance_2_1");
        UIButton btn = getElement<UIButton>("TotalPanel/Ipt_Search/Btn_Search");
        SetButtonClickEvent(btn, ClickSerach);

    }
    public override void ClickReturnBack()
    {
        // Runs the Return button's own click delegates, so a back action takes the same path as
        // pressing Return and reaches BtnClose.
        EventDelegate.Execute(_btnClose.onClick);
    }
    //保存已显示的pllayer 的 数据。玩家发送邀请后，需要删除 已列表的玩家信息脚本
    readonly Dictionary<int, LeagueMemberData> _tempPlayerData = new Dictionary<int, LeagueMemberData>();
    void ShowPlayerList(List<LeagueMemberData> arg)
    {
        // The map and the grid are emptied before anything else, so a null list still leaves an
        // empty grid rather than stale rows.
        _tempPlayerData.Clear();
        _mInvitorGrid.transform.RemoveAllChildImmediate();
        if( null != arg)
        {
            //本地保存，删除 操作数据
            for (int i = 0; i < arg.Count; i++)
            {
                // Dictionary.Add throws ArgumentException on a repeated UserId; because no row has
                // been created yet at that point, the grid stays empty.
                _tempPlayerData.Add(arg[i].UserId, arg[i]);
            }
            foreach (LeagueMemberData item in _tempPlayerData.Values)
            {
                Transform playeritem = _playerItem.InstantiateObj();
                // A failed instantiation is logged and skipped, and the remaining players are
                // still shown.
                if (null == playeritem)
                {
                    Log.ETag("alliance", "_playerItem ins fail");
                    continue;
                }
                playeritem.SetGridChild(_mInvitorGrid.transform, true);

                // Init binds this data object to its row; the revoke and send-success handlers
                // later call DestroyTrans on the same object to remove that row.
                item.Init(playeritem,_curSelType);
            }
            // The grid is laid out once, after all rows are added, instead of per row.
            _mInvitorGrid.Reposition();
        }
    }
    /// <summary>
    /// The event carries a LeagueMemberData; DestroyTrans drops its row and the grid is
    /// repositioned to close the gap. The entry in _tempPlayerData is left in place.
    /// </summary>
    void RevokeIniteFunc(CoreEvent<LeagueMemberData> e)
    {
        if (null != e.Data)
        {
            e.Data.DestroyTrans();
            _mInvitorGrid.Reposition();
        }
    }
    void SendIniteSucFunc(CoreEvent<LeagueMemberData> e)
    {
        if (null != e.Data)
        {
            e.Data.DestroyTrans();
            _mInvitorGrid.Reposition();
        }
    }
    void DeleteInvitorItemFunc(CoreEvent<ulong> e)
    {
        // Finds the row whose name is the id's decimal string, so id 1024 matches child "1024";
        // with no match the grid is left unchanged.
        Transform child = getChild(_mInvitorGrid.transform, e.Data.ToString());
        if (null != child)
        {
            child.DestroyImmediateObj();
            _mInvitorGrid.Reposition();
        }
    }

    /// <summary>
    /// The layout reset runs on every search notification, but the results are listed only while
    /// the send-invite tab is selected.
    /// </summary>
    void SelectPlayer()
    {
        ResetSendInvitePanel();
        if (_togSendInvite.value)
        {
            // Each search result is converted into a LeagueMemberData so that search hits share
            // the row code used by the server lists.
            List<SearchPlayerInfo> temp = CommonMgr.Instance.SearchPlayerInfoGroup;
            List<LeagueMemberData> data = new List<LeagueMemberData>();
            for (int i = 0; i < temp.Count; i++)
            {
                LeagueMemberData tt = new LeagueMemberData();
                tt.Parse(temp[i]);
                data.Add(tt);
            }
            ShowPlayerList(data);
        }
        _mInvitorGrid.Reposition();
    }
    void ClickSendInviteTog()
    {
        if (_togSendInvite.value)
        {
            // Re-selecting the active tab returns early, so the grid is not cleared again and no
            // request is sent.
            if (_curSelType == (int)RequestType.Content_search)
                return;
            _curSelType = (int)RequestType.Content_search;
            // Only the send-invite tab shows the search input; the other two tabs hide it.
            _inputPanel.SetActive(true);
            //清除玩家数据
            _mInvitorGrid.transform.RemoveAllChildImmediate();
        }
    }

    void ClickInvitorTog()
    {
        if (_togInvitor.value)
        {
            if (_curSelType == (int)RequestType.id_serach)
                return;
            _curSelType = (int)RequestType.id_serach;
            _inputPanel.SetActive(false);
            //清除玩家数据
            _mInvitorGrid.transform.RemoveAllChildImmediate();
            // Requests the applications for the player's own alliance, using SelfLeagueID.
            ReqJoinAlliancePlayer(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
    }
    void ClickRecordTog()
    {
        if (_togInviteRecord.value)
        {
            if (_curSelType == (int)RequestType.Sended)
                return;
            _curSelType = (int)RequestType.Sended;
            _inputPanel.SetActive(false);
            //清除玩家数据
            _mInvitorGrid.transform.RemoveAllChildImmediate();
            ReqInviteList();
        }
    }
    /// <summary>
    /// Sends whatever text the input label currently holds, which starts as the localized
    /// union_info_1 string until the player types.
    /// </summary>
    void ClickSerach()
    {
        //Serch invitor info
        CommonMgr.Instance.ReqSerachPlayerAndLeague((int)RequestType.Content_search, _inputLabel.text, 0, false);
    }
    //重置fullpanel
    void ResetFullPanel()
    {
        // Moves the scroll panel's top anchor and the grid's Y to the full-height layout used by
        // the two list tabs. ResetSendInvitePanel does the same thing with the send-invite
        // constants.
        UIPanel _fullPanel = _mInvitorGrid.transform.parent.GetComponent<UIPanel>();
        _fullPanel.topAnchor.absolute = (int)UIAlliancePanelPosition.ResetFull;
        // Re-evaluating the anchors makes the new absolute offset take effect at once rather than
        // on a later anchor update.
        _fullPanel.ResetAndUpdateAnchors();
        Vector3 tt = _mInvitorGrid.transform.localPosition;
        _mInvitorGrid.transform.localPosition = new Vector3(tt.x, (int)UIAlliancePanelPosition.InviteFullY, tt.z);
    }
    //重置Invite panel
    void ResetSendInvitePanel()
    {

        UIPanel _fullPanel = _mInvitorGrid.transform.parent.GetComponent<UIPanel>();
        _fullPanel.topAnchor.absolute = (int)UIAlliancePanelPosition.ResetSendInvite;
        _fullPanel.ResetAndUpdateAnchors();
        Vector3 tt = _mInvitorGrid.transform.localPosition;
        _mInvitorGrid.transform.localPosition = new Vector3(tt.x, (int)UIAlliancePanelPosition.SendInviteFullY, tt.z);
    }
    void BtnClose()
    {
        // The cached row data is cleared before closing, so that no LeagueMemberData outlives the
        // window.
        _tempPlayerData.Clear();
        Close();
    }
    //联盟申请列表
    void ReqJoinAlliancePlayer(int leagueid)
    {
        // Input stays blocked until the response handler calls CloseReqBlock.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_apply_list_request data = new c2s_league_apply_list_request();
        // The int id is cast to uint; a negative value such as -1 would wrap to 4294967295.
        data.league_id = (uint)leagueid;
        byte[] msgBuffer = Serialize.GetProtocolBuffer(data);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_league_apply_list_request, msgBuffer, RespJoinAlliancePlayer);
    }

    void ReqInviteList()
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_invite_player_list_request data = new c2s_invite_player_list_request();
        byte[] msgBuffer = Serialize.GetProtocolBuffer(data);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_invite_player_list_request, msgBuffer, RespInviteList);
    }

    void RespJoinAlliancePlayer(byte[] msg)
    {
        // The block is released before parsing, so the error path in ProcessLeagueApplyList also
        // frees the input.
        UIMgr.Instance.CloseReqBlock();
        s2c_league_apply_list_response response = Serialize.Gamelogic_Deserialize<s2c_league_apply_list_response>(msg);
        // The full-height layout is applied before the rows are built.
        ResetFullPanel();
        ProcessLeagueApplyList(response);

    }
    void RespInviteList(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_invite_player_list_response response = Serialize.Gamelogic_Deserialize<s2c_invite_player_list_response>(msg);

        ResetFullPanel();
        ProcessInvitePlayerList(response);

    }

    void ProcessLeagueApplyList(s2c_league_apply_list_response response)
    {
        // A nonzero error_code shows the server error dialog instead, and the grid stays as the
        // toggle handler cleared it.
        if (response.error_code == 0)
        {
            List<LeagueMemberData> listplayer = new List<LeagueMemberData>();
            for (int i = 0; i < response.apply_list.Count; i++)
            {
                LeagueMemberData tt = new LeagueMemberData();
                tt.Parse(response.apply_list[i]);
                listplayer.Add(tt);
            }
            ShowPlayerList(listplayer);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    void ProcessInvitePlayerList(s2c_invite_player_list_response response)
    {
        // No error_code is read here; whatever player_list holds is parsed and shown, and an empty
        // list simply gives an empty grid.
        List<LeagueMemberData> listplayer = new List<LeagueMemberData>();
        for (int i = 0; i < response.player_list.Count; i++)
        {
            LeagueMemberData tt = new LeagueMemberData();
            tt.Parse(response.player_list[i]);
            listplayer.Add(tt);
        }
        ShowPlayerList(listplayer);
    }
}
