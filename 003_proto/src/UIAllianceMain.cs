/*
 * Runs the alliance main window. It reads a league id from the open argument and shows either the
 * player's own league, with info, feature buttons and red-dot badges, or another league, with
 * join, war and friendship buttons. A tab strip switches between the info, member and statistics
 * pages. The member page sorts member rows into five rank tabs and opens an action popup whose
 * buttons come from the union_operation config. Data arrives asynchronously: fillContent and
 * button handlers send requests, and handlers registered in addEventListener fill the panels when
 * events are dispatched. Transfer and reinforcement share a member-list popup and a city-choice
 * popup, keeping the chosen member and city in fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using proto.new_message;

/// <summary>
/// 联盟主界面  new
/// </summary>
public class UIAllianceMain : UIBase
{

    #region 公告输入框
    /// <summary>
    /// Upper bound for the friendship message. InputChangeEvent measures it in bytes of
    /// System.Text.Encoding.Default, not in characters. The counter label shows count/limit, such
    /// as 12/50.
    /// </summary>
    private const int WordNumLimit = 50;
    #endregion

    //Main信息面板
    private Transform MainInfoPanel;

    //Main按钮提示
    private Transform m_Alliance_WC_spr;
    private UILabel m_Alliance_WC_Num;
    private Transform m_Alliance_Help_spr;
    private UILabel m_Alliance_Help_Num;
    private Transform m_Alliance_Gift_spr;
    private UILabel m_Alliance_Gift_Num;
    private Transform m_Alliance_Comment_spr;
    private Transform m_Alliance_Donate_spr;                        // 联盟捐赠红点
    public Transform m_Alliance_Shop_spr;                           // 联盟商店红点
    public Transform m_Alliance_Manager_spr;                        // 联盟管理红点
    private UILabel m_Alliance_Manager_Num;
    private Transform m_Flag_item;                                  // 联盟旗帜  
    /// <summary>
    /// Set once Update_League_flag has added the LeagueFlag_Item component to m_Flag_item. Later
    /// calls only update that component and never add a second one.
    /// </summary>
    private bool Flag_Have_Add_Mgr = false;

    //联盟信息面板
    private Transform OtherInfoPanel;

    //成员面板
    private Transform MemTabGrid;
    private UIScrollView m_Mem_ScrollView;
    /// <summary>
    /// Template cloned by InstantiateObj for every member row, both in the member tab panel and in
    /// the transfer/reinforce member-list popup.
    /// </summary>
    private Transform MemberItem;


    //成员操作面板
    private Transform MemOperPopup;
    /// <summary>
    /// Buttons of the per-member action popup. ResetPopup disables, unbinds and hides every one of
    /// them except MemBtn_Close, and then BtnEventOperateMember turns on the ones the config
    /// allows.
    /// </summary>
    private UIButton MemBtn_Close;
    private UIButton MemBtn_Res_Help;
    private UIButton MemBtn_Army_Help;
    private UIButton MemBtn_Send_Email;
    private UIButton MemBtn_Look_Info;
    private UIButton MemBtn_Give_Gift;
    private UIButton MemBtn_Up_Rank;
    private UIButton MemBtn_Down_Rank;
    private UIButton MemBtn_Get_Out;

    //弹劾转让面板
    private Transform MemListOpePopup;
    /// <summary>
    /// Rank-tab grid inside MemListOpePopup. It has the same Tab_1..Tab_5 layout as MemTabGrid, so
    /// SetMemberPopup and ClearMemberPanel use the same path patterns on it.
    /// </summary>
    private Transform MemListPopupGrid;
    private UIScrollView m_MemList_ScrollView;

    //城池选择面板
    private Transform MemCityPopup;

    //国家
    private UILabel languageLable;
    /// <summary>
    /// languageLable and languageFlg are looked up again by each language setter, under
    /// MainInfoPanel or OtherInfoPanel, so they point at whichever panel was filled last.
    /// </summary>
    private UISprite languageFlg;

    // 申请友好输入框
    private Transform m_MakeFriend_Pop;
    /// <summary>
    /// Text field of the friendship popup. Btn_MakeFriend sends its value as the message, and
    /// InputChangeEvent checks its length on every change.
    /// </summary>
    private UIInput m_Input;
    private UILabel m_input_tips;

    //选中的联盟id
    private int m_Choiced_Leagueid;
    //选中的联盟成员
    private LeagueMemberData curSelMemberInfo = null;
    //可选的城池列表
    private List<UserCastleInfo> TempUserCasetle = null;
    //选中的城池
    private UserCastleInfo curSelCityInfo = null;
    // 关闭按钮
    private UIButton btn_close;

    // 页签面板
    private Transform _usualPanel;
    /// <summary>
    /// Roots of the four pages, resolved in fillContent. ShowPanel sets the active state of all
    /// four at once, so exactly one is visible.
    /// </summary>
    private Transform _commentPanel;
    private Transform _memberPanel;
    private Transform _statPanel;

    public UIAllianceMain() : base()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        // base.Open runs first. The window content is built only after the AllianceMainUI prefab
        // has been fetched from the ui.ab bundle and handed to onLoadRes.
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "AllianceMainUI");
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // Asks for the chat system UI to be visible while this window is open. Dispose dispatches
        // the same event again when the window closes.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(
            CoreEvent.UIMainChatSysVisible, true));
    }

    protected override void addEventListener()
    {
        // Each handler is wrapped in a new delegate for its event. removeEventListener passes
        // matching delegates for the same events, so every pair added here needs its counterpart
        // there.
        EventMgr.Instance.AddEventListener(CoreEvent.UIAlliance_ShowLeagueInfo, new EventMgr.CoreEventDelegate<bool>(OnRefreshMainLeaguePanel));
        EventMgr.Instance.AddEventListener(EventArg.NearByAllianceUIApplySuccess, new EventMgr.CoreEventDelegate<bool>(OnRefreshMainOtherPanel));
        EventMgr.Instance.AddEventListener(CoreEvent.UIAlliance_ShowLeagueMemberPanel, new EventMgr.CoreEventDelegate<bool>(OnSetMemberPanel));
        EventMgr.Instance.AddEventListener(CoreEvent.UIAlliance_DeleteMember, new EventMgr.CoreEventDelegate<bool>(Delete_Member_Update));
        EventMgr.Instance.AddEventListener(CoreEvent.UIAlliance_HelpPanel, new EventMgr.CoreEventDelegate<int>(OnSetMemeberPopup));
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>(CoreEvent.RESOURCE_TRADE_LEAGUE, OnGetResPopInfo);
        EventMgr.Instance.AddEventListener<List<UserCastleInfo>>(CoreEvent.REINFORCEMENT_LEAGUE, OnGetPlayerCastleInfo);
        EventMgr.Instance.AddEventListener<int>(CoreEvent.LEAGUE_SET_MAIN_BTN_NUM_STATE, Set_Main_Btn_Num_State);
        EventMgr.Instance.AddEventListener<bool>(CoreEvent.LEAGUE_UPDATE_FLAG, Event_Update_Flag);
        EventMgr.Instance.AddEventListener<bool>(CoreEvent.eLeagueTechList, OnRefresh_Alliance_Technology_List);


        // These events are reached through the type name, so the subscriptions keep this window's
        // methods referenced until removeEventListener unsubscribes them.
        EventSysteam.OnCloseMemberPop += OnCloseMemberPop;
        EventSysteam.OnUpdateAllianceGiftUI += OnUpdateAllianceGiftUI;
        EventMgr.Instance.AddEventListener<ulong>(CoreEvent.UIAlliance_DeleteInviteItem, DeleteInvitorItemFunc);
        EventMgr.Instance.AddEventListener<LeagueMemberData>(CoreEvent.UIAlliance_SendInvitation, SendIniteSucFunc);
    }

    /// <summary>
    /// 对联盟数据的特定属性进行更改
    /// </summary>
    /// <param name="context">更改的上下文内容</param>
    protected override void UserLeagueDataChanged(UserLeagueContext context)
    {
        // Only the four attributes below affect this window. Any other UserLeagueAtt value gets
        // only the base handling.
        base.UserLeagueDataChanged(context);
        UserLeagueAtt att = context.Att;
        switch (att)
        {
            case UserLeagueAtt.Language: //语言等级
                AllicLangueSetFunc(context.League.LeagueLanguage);
                break;
            case UserLeagueAtt.LeagueWar_Count: //战争次数
                Upadte_War_Count(context.League);
                break;
            case UserLeagueAtt.AllianceLeagueGift: //天赋次数
                Upadte_Gift_Count(context.League);
                break;
            case UserLeagueAtt.AllianceHelpNum://协助次数
                Upadte_Help_Count(context.League);
                break;
        }
    }

    /// <summary>
    /// 初始化联盟科技数据，看看是否有小红点
    /// </summary>
    /// <param name="res">参数</param>
    private void OnRefresh_Alliance_Technology_List(CoreEvent<bool> res)
    {
        // The dot starts as hidden and is shown as soon as one technology item reports CanLevelUp.
        // A null or empty list leaves it hidden. Init_UsualPanel_info_Main hides the same dot and
        // calls ReqAllianceTechnology, and this handler is what turns the dot on again.
        bool result = false;
        if (NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems != null
            && NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems.Count != 0)
        {
            for (int i = 0, iMax = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems.Count; i < iMax; i++)
            {
                AllianceTechnologyItemInfo item = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems[i];

                if (item.CanLevelUp)
                {
                    result = true;
                    break;
                }
            }
        }

        // Looked up by full path. The check skips the update when the path does not resolve.
        Transform commend_sprNum = this.getChild("AllMain/Mid/Panels/UsualPanel/Main/ScrollView/ContralGrid/Con_Tech/sprNum");
        if (commend_sprNum)
        {
            commend_sprNum.gameObject.SetActive(result);
        }
    }


    protected override void fillContent()
    {
        // Hides the UI_AllianceNew page while this window is open. Dispose shows it again through
        // the same helper.
        Show_Hide_Page(false);

        // The league to display comes from the open argument. Comparing it with SelfLeagueID, here
        // and in later handlers, decides between own-league and other-league behaviour.
        m_Choiced_Leagueid = GetArgData<int>();

        // InitPage and Init_Member_Panel must run before the panel setup and requests below,
        // because they cache the popups, the input and the row template that later handlers use.
        InitPage();
        Init_Member_Panel();

        bool isSelf = m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID;
        if (isSelf)
        {
            Init_UsualPanel_info_Main();
        }
        else
        {
            Init_UsualPanel_info_other();
        }

        ShowKey();
        // A request block is raised before asking for league info. OnRefreshMainLeaguePanel closes
        // it when UIAlliance_ShowLeagueInfo arrives, and fills Main or Other depending on the
        // event flag.
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueInfo_Request_EX(m_Choiced_Leagueid);
        UIButton infoBtn = this.getElement<UIButton>("AllMain/Mid/Btn_Comment");
        SetButtonClickEvent(infoBtn, ClickComment);

        // Tab tags map to ShowPanel types: 1 is the usual info page, 3 the members and 4 the
        // statistics. Type 2, the comment panel, has no tab, and Btn_Comment only posts a notice
        // through ClickComment.
        UiTabControls tabs = new UiTabControls();
        tabs.OnTabPanelClicked += Tabs_OnTabPanelClicked;

        Transform mid = getChild("AllMain/Mid");
        _usualPanel = getChild(mid, "Panels/UsualPanel");
        _commentPanel = getChild(mid, "Panels/CmmentPanel");
        _memberPanel = getChild(mid, "Panels/MumberPanel");
        _statPanel = getChild(mid, "Panels/CountPanel");
        // Starts on the usual info page. The four page fields must already be assigned, because
        // ShowPanel sets all of them.
        ShowPanel(1);

        UIToggle usualPanelBtn = this.getElement<UIToggle>(mid, "Btn_Usual");
        UIToggle memberBtn = this.getElement<UIToggle>(mid, "Btn_member");
        UIToggle statBtn = this.getElement<UIToggle>(mid, "Btn_Count");

        tabs.AddTab(usualPanelBtn).SetTag(1);
        tabs.AddTab(memberBtn).SetTag(3);
        tabs.AddTab(statBtn).SetTag(4);

        // The statistics component is given the displayed league id, which may be another league
        // and not the player's own.
        UIAllianceAttributeStat statPanel = _statPanel.GetComponent<UIAllianceAttributeStat>();
        statPanel.Leagueid = m_Choiced_Leagueid;

        // 语言
        AllicLangueSetFunc(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage);
    }

    private void ShowPanel(int type)
    {
        // Any type other than 2, 3 or 4, including tag 1, falls into default and shows the usual
        // panel, so an unexpected tag never leaves all pages hidden.
        switch (type)
        {
            default:
                _usualPanel.SetActive(true);
                _commentPanel.SetActive(false);
                _memberPanel.SetActive(false);
                _statPanel.SetActive(false);
                break;
            case 2:
                _usualPanel.SetActive(false);
                _commentPanel.SetActive(true);
                _memberPanel.SetActive(false);
                _statPanel.SetActive(false);
                break;
            case 3:
                _usualPanel.SetActive(false);
                _commentPanel.SetActive(false);
                _memberPanel.SetActive(true);
                _statPanel.SetActive(false);
                break;
            case 4:
                _usualPanel.SetActive(false);
                _commentPanel.SetActive(false);
                _memberPanel.SetActive(false);
                _statPanel.SetActive(true);
                break;
        }
    }

    private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        // The tag is read back from the panel set up in fillContent. On selection only the member
        // tab (3) sends a request, for page 1 of the displayed league's member list.
        // OnSetMemberPanel rebuilds the rows when UIAlliance_ShowLeagueMemberPanel is dispatched
        // with true. Deselection does nothing except log unknown tags.
        int tag = args.Panel.GetTag<int>();
        if (args.Toggle.value)
        {
            ShowPanel(tag);
            switch (tag)
            {
                case 1:
                    break;
                case 3:
                    NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(m_Choiced_Leagueid, 1);
                    break;
                case 4:
                    break;
                default:
                    Log.ETag("alliance", "unkwown tag {0}", tag);
                    break;
            }

        }
        else
        {
            switch (tag)
            {
                case 1:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                default:
                    Log.ETag("alliance", "unkwown tag {0}", tag);
                    break;
            }
        }
    }

    //请求加入联盟的玩家
    private void ReqJoinAlliancePlayer(int leagueid)
    {
        // Opens a request block and sends the apply-list request for the given league as a
        // serialized protobuf message. The league id is cast to uint for the message field.
        // RespJoinAlliancePlayer, passed as the callback, closes the block and deserializes the
        // reply.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_apply_list_request msg = new c2s_league_apply_list_request();
        msg.league_id = (uint)leagueid;
        byte[] arra = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((ushort)message_id.MSG_ID_league_apply_list_request, arra, RespJoinAlliancePlayer);
    }
    //联盟新成员响应
    private void RespJoinAlliancePlayer(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_apply_list_response resp = Serialize.Gamelogic_Deserialize<s2c_league_apply_list_response>(msg);
        ProcessLeagueApply(resp);
    }

    #region 申请列表 加载函数  处理函数

    //加载申请列表
    private void ProcessLeagueApply(s2c_league_apply_list_response resp)
    {
        // The manager button badge shows the number of pending applications. For example, three
        // entries give a visible badge reading 3, and an empty list hides it. SendIniteSucFunc
        // later counts this same label text down.
        if (resp.apply_list.Count > 0)
        {
            m_Alliance_Manager_spr.SetActive(true);
            m_Alliance_Manager_Num.text = resp.apply_list.Count.ToString();
        }
        else
        {
            m_Alliance_Manager_spr.SetActive(false);
        }
    }

    #endregion

    #region 公告

    private void ClickComment()
    {
        // The comment button only shows a main-UI notice. It does not switch to the comment panel.
        UIMgr.Instance.AddMainUINotify(I18N.T("message_2"), false);
    }

    #endregion

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener(CoreEvent.UIAlliance_ShowLeagueInfo, new EventMgr.CoreEventDelegate<bool>(OnRefreshMainLeaguePanel));
        EventMgr.Instance.RemoveEventListener(EventArg.NearByAllianceUIApplySuccess, new EventMgr.CoreEventDelegate<bool>(OnRefreshMainOtherPanel));
        EventMgr.Instance.RemoveEventListener(CoreEvent.UIAlliance_ShowLeagueMemberPanel, new EventMgr.CoreEventDelegate<bool>(OnSetMemberPanel));
        EventMgr.Instance.RemoveEventListener(CoreEvent.UIAlliance_DeleteMember, new EventMgr.CoreEventDelegate<bool>(Delete_Member_Update));
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>(CoreEvent.REINFORCEMENT_LEAGUE, OnGetPlayerCastleInfo);
        EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>(CoreEvent.RESOURCE_TRADE_LEAGUE, OnGetResPopInfo);
        EventMgr.Instance.RemoveEventListener<int>(CoreEvent.LEAGUE_SET_MAIN_BTN_NUM_STATE, Set_Main_Btn_Num_State);
        EventMgr.Instance.RemoveEventListener<bool>(CoreEvent.LEAGUE_UPDATE_FLAG, Event_Update_Flag);
        EventMgr.Instance.RemoveEventListener<bool>(CoreEvent.eLeagueTechList, OnRefresh_Alliance_Technology_List);
        EventSysteam.OnCloseMemberPop -= OnCloseMemberPop;
        EventSysteam.OnUpdateAllianceGiftUI -= OnUpdateAllianceGiftUI;
        EventMgr.Instance.RemoveEventListener<ulong>(CoreEvent.UIAlliance_DeleteInviteItem, DeleteInvitorItemFunc);
        EventMgr.Instance.RemoveEventListener<LeagueMemberData>(CoreEvent.UIAlliance_SendInvitation, SendIniteSucFunc);

    }

    // [新手引导]后调用
    protected override void afterFillContent()
    {
        // 是否联盟引导
        if (DataMgr.Instance.UserData.LeagueId > 0 && GuideMgr.Instance.isAllianceGuide)
        {
            // Runs only for a player in a league while the alliance-guide flag is set. The first
            // guide starts when step 14 is not yet recorded; otherwise the second starts when step
            // 15 is missing. The flag is cleared afterwards whether or not a guide started, so
            // reopening the window does not start it again.
            if (!GuideMgr.Instance.GuideList.Contains(14))
            {
                GuideConstants.Start("1501", 91501);	// 新手引导1501. 进入联盟建筑         			
            }
            else if (!GuideMgr.Instance.GuideList.Contains(15))
            {
                GuideConstants.Start("1601", 91601);// 新手引导1601. 联盟介绍
            }
        }
        GuideMgr.Instance.isAllianceGuide = false;
    }

    public override void Dispose()
    {
        // Mirrors fillContent in reverse. The hidden UI_AllianceNew page is shown again, the
        // cached castle list is emptied and chat visibility is requested, all before base
        // disposal.
        Show_Hide_Page(true);
        if (TempUserCasetle != null)
        {
            TempUserCasetle.Clear();
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(
            CoreEvent.UIMainChatSysVisible, true));
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        OnReturn();
    }

    private void InitPage()
    {

        // FlagItem is kept only if found. Update_League_flag later moves it under the flag slot of
        // whichever info panel is being filled.
        Transform trans_item = getChild("AllMain/Mid/Panels/UsualPanel/FlagItem");
        if (trans_item)
        {
            m_Flag_item = trans_item;
        }

        // The friendship popup and its input are cached here because Open_MakeFriend and
        // Btn_MakeFriend use them. m_input_tips is the placeholder label inside the input.
        m_MakeFriend_Pop = getChild("Popup/MakeFriend");
        m_Input = this.getElement<UIInput>(m_MakeFriend_Pop, "info_bg");
        m_input_tips = this.getElement<UILabel>(m_Input.transform, "Label");

        btn_close = this.getElement<UIButton>("Top/BuildFin/Btn_Return");

        // The top return button and ClickReturnBack both end in OnReturn.
        SetButtonClickEvent(btn_close, OnReturn);
    }

    private void OnReturn()
    {
        // Back first closes the member-list popup if it is open and stops there, so a second press
        // is needed to leave the window.
        if (MemListOpePopup && MemListOpePopup.gameObject.activeSelf)
        {
            CloseMemberPopup(); return;
        }

        // On leaving, the search page is shown again if it is loaded and the temporary member list
        // kept in DataMgr is cleared. The main menu is hidden only when both it and the chat
        // system page are loaded.
        UIData search = UIMgr.Instance.GetPage(EUIPage.UI_Search);
        if (search != null)
        {
            UIMgr.Instance.Show(EUIPage.UI_Search);
        }
        // 清空数据
        DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Clear();

        UIData menu = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu);
        UIData chat = UIMgr.Instance.GetPage(EUIPage.UI_ChatSystem);
        if (menu != null && chat != null)
        {
            UIMgr.Instance.Hide(EUIPage.UI_MainMenu);
        }
        this.Close();
    }




    #region 上部  Main Info Panel 信息填充

    private void Init_UsualPanel_info_Main()
    {
        // Builds the own-league info panel. It caches the badge transforms, writes zero and empty
        // values into the header labels until SetUsualPanelInfo_Main overwrites them, binds the
        // feature buttons and refreshes every badge.
        MainInfoPanel = getChild("AllMain/Mid/Panels/UsualPanel/Main");

        Transform grid_c = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid");

        // Each badge is a sprNum child with an lbl_Num label. The Upadte_*_Count methods toggle
        // the sprite and write the label.
        m_Alliance_WC_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_War/sprNum");
        m_Alliance_WC_Num = m_Alliance_WC_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();

        m_Alliance_Help_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_Help/sprNum");
        m_Alliance_Help_Num = m_Alliance_Help_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();

        m_Alliance_Gift_spr = MainInfoPanel.transform.FindChild("Btn_pres/spr_Num");
        m_Alliance_Gift_Num = m_Alliance_Gift_spr.transform.FindChild("Label").GetComponent<UILabel>();

        m_Alliance_Comment_spr = this.getChild("AllMain/Mid/Btn_Comment/sprNum");

        m_Alliance_Donate_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_Donate/sprNum");

        m_Alliance_Shop_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_Shop/sprNum");

        m_Alliance_Manager_spr = MainInfoPanel.transform.FindChild("ScrollView/ContralGrid/Con_Manage/sprNum");
        m_Alliance_Manager_Num = m_Alliance_Manager_spr.transform.FindChild("lbl_Num").GetComponent<UILabel>();

        //名称
        this.getElement<UILabel>(MainInfoPanel.transform, "UserName/lbl_UName").text = string.Format(I18N.T("alliance_11"), string.Empty);
        //Lv
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllLv").text = string.Format(I18N.T("alliance_12"), 0);
        //人数
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllPopNum").text = string.Format(I18N.T("alliance_13"), 0, 0);
        //礼物等级
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllGift").text = string.Format(I18N.T("alliance_14"), 0);
        //实力排名
        this.getElement<UILabel>(MainInfoPanel.transform, "AllStrNum/lbl_lv").text = string.Format(I18N.T("alliance_2_3"), 0);

        MainInfoPanel.SetActive(true);

        // Badges are refreshed only after the transforms above are cached, because each update
        // method skips a badge whose transform is still null.
        Upadte_All_Event_Count();

        SetButtonClickEvent(this.getElement<UIButton>(MainInfoPanel.transform, "Btn_mail"), BtnEvent_AllianceEmail);
        SetButtonClickEvent(this.getElement<UIButton>(MainInfoPanel.transform, "Btn_pres"), BtnEvent_AllianceGift);
        this.getElement<UILabel>(MainInfoPanel.transform, "Btn_mail/Label").text = I18N.T("mail");
        this.getElement<UILabel>(MainInfoPanel.transform, "Btn_pres/Label").text = I18N.T("union_141");

        SetButtonClickEvent(this.getElement<UIButton>(MainInfoPanel.transform, "Btn_Upgrade"), BtnEvent_StrengthPOP);

        //联盟帮助界面
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Help"), ConBtnEventHelpPanel);
        this.getElement<UILabel>(grid_c, "Con_Help/lbl_Name").text = I18N.T("union_help_7");
        //联盟战争界面
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_War"), ConBtnEventWarPanel);
        this.getElement<UILabel>(grid_c, "Con_War/lbl_Name").text = I18N.T("mass_13");
        //联盟秘宝界面
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Donate"), ConBtnEventDonatePanel);
        this.getElement<UILabel>(grid_c, "Con_Donate/lbl_Name").text = I18N.T("city_interior_18");
        //联盟科技界面
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Tech"), ConBtnEventTechPanel);
        this.getElement<UILabel>(grid_c, "Con_Tech/lbl_Name").text = I18N.T("union_95");
        // The technology dot starts hidden. OnRefresh_Alliance_Technology_List sets it once the
        // list requested at the end of this method is dispatched.
        this.MainInfoPanel.FindChild("ScrollView/ContralGrid/Con_Tech/sprNum").gameObject.SetActive(false);
        //联盟调动界面
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Trans"), ConBtnEventTransPanel);
        this.getElement<UILabel>(grid_c, "Con_Trans/lbl_Name").text = I18N.T("union_139");
        //联盟增援界面
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Troop"), ConBtnEventReinForcePanel);
        this.getElement<UILabel>(grid_c, "Con_Troop/lbl_Name").text = I18N.T("union_140");
        //联盟任务界面
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Mission"), ConBtnEventMissionPanel);
        this.getElement<UILabel>(grid_c, "Con_Mission/lbl_Name").text = I18N.T("task_4");
        //商店（世界争霸）
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Shop"), ConBtnEventLeagueShop);
        this.getElement<UILabel>(grid_c, "Con_Shop/lbl_Name").text = I18N.T("union_building_5");
        //meger管理
        SetButtonClickEvent(this.getElement<UIButton>(grid_c, "Con_Manage"), ConBtnEventManagerPanel);
        this.getElement<UILabel>(grid_c, "Con_Manage/lbl_Name").text = I18N.T("alliance_administration");

        // When LeagueCastle_State is 0 or 2, ColseConBtn disables the shop, donate and technology
        // buttons and blackens their icons. ConBtnEventLeagueShop also checks for state 1 before
        // opening the shop.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 0 || DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 2)
        {
            ColseConBtn(this.getElement<UIButton>(MainInfoPanel.transform, "ScrollView/ContralGrid/Con_Shop"));
            ColseConBtn(this.getElement<UIButton>(MainInfoPanel.transform, "ScrollView/ContralGrid/Con_Donate"));
            ColseConBtn(this.getElement<UIButton>(MainInfoPanel.transform, "ScrollView/ContralGrid/Con_Tech"));
        }

        NetMgr.Instance.NetMsgAllianceCastle.ReqAllianceTechnology();
    }

    private void ShowKey()
    {
        // Fills the title and the tab texts. Each tab has a normal label and an _enable label, and
        // both get the same key.
        UILabel tmp2 = this.getElement<UILabel>("Top/BuildFin/lbl_Title");
        tmp2.text = I18N.T("union_144");

        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_Usual/Label");
        tmp2.text = I18N.T("alliance_7");
        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_Usual/Btn_Usual_enable/Label");
        tmp2.text = I18N.T("alliance_7");

        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_Comment/Label");
        tmp2.text = I18N.T("alliance_8");
        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_Comment/Btn_Cmment_enable/Label");
        tmp2.text = I18N.T("alliance_8");

        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_member/Label");
        tmp2.text = I18N.T("alliance_9");
        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_member/Btn_member_enable/Label");
        tmp2.text = I18N.T("alliance_9");

        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_Count/Label");
        tmp2.text = I18N.T("alliance_10");
        tmp2 = this.getElement<UILabel>("AllMain/Mid/Btn_Count/Btn_Count_enable/Label");
        tmp2.text = I18N.T("alliance_10");
    }

    //刷新所有按钮的提示计数
    private void Upadte_All_Event_Count()
    {
        // Refreshes every feature badge from the cached UserLeagueInfo. CheckApplyJoin may also
        // send a request whose reply updates the manager badge later.
        CheckApplyJoin();
        Upadte_Comment_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
        Upadte_Gift_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
        Upadte_Help_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
        Upadte_War_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
        Upadte_Donate_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
        Upadte_Shop_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
    }

    /// <summary>
    /// 检查申请联盟的人数，官员以上级别才请求
    /// </summary>
    private void CheckApplyJoin()
    {
        // Only ranks above 3 request the apply list. For other ranks the manager badge is left as
        // it is.
        if (DataMgr.Instance.UserData.LeagueRank > 3)//3:精英级以上
        {
            ReqJoinAlliancePlayer(DataMgr.Instance.LeagueData.SelfLeagueID);
        }
    }

    private void SendIniteSucFunc(CoreEvent<LeagueMemberData> e)
    {
        // Reads the current badge number back from the label and lowers it by one. A label of 3
        // becomes 2, while 1 gives 0, which hides the badge instead of showing zero.
        string num = m_Alliance_Manager_Num.text;
        var num1 = int.Parse(num) - 1;
        if (num1 > 0)
        {
            m_Alliance_Manager_Num.text = num1.ToString();
        }
        else
        {
            m_Alliance_Manager_spr.SetActive(false);
        }
    }

    /// <summary>
    /// 设置联盟基本状态，如：建筑，活动，礼物
    /// </summary>
    /// <param name="e"></param>
    private void Set_Main_Btn_Num_State(CoreEvent<int> e)
    {
        // Event codes 1, 2 and 3 refresh the comment, donate and shop badges. Any other code is
        // ignored.
        switch (e.Data)
        {
            case 1: Upadte_Comment_Count(DataMgr.Instance.LeagueData.UserLeagueInfo); break;
            case 2: Upadte_Donate_Count(DataMgr.Instance.LeagueData.UserLeagueInfo); break;
            case 3: Upadte_Shop_Count(DataMgr.Instance.LeagueData.UserLeagueInfo); break;
        }
    }

    //公告
    void Upadte_Comment_Count(UserLeague leg)
    {
        // The comment badge sits on Btn_Comment, but only Init_UsualPanel_info_Main caches it. The
        // null check skips the update when that panel was never built, as when viewing another
        // league.
        if (m_Alliance_Comment_spr != null)
        {
            if (leg.Get_New_Comment_count() > 0)
            {
                m_Alliance_Comment_spr.SetActive(true);
            }
            else
            {
                m_Alliance_Comment_spr.SetActive(false);
            }
        }
    }

    //礼物
    void Upadte_Gift_Count(UserLeague leg)
    {
        if (m_Alliance_Gift_spr != null)
        {
            // Gift, help and war follow the same rule. A positive count shows the badge and writes
            // the result of Format_Num with 99 and "..." into the label, while zero or less hides
            // it.
            if (leg.AllianceLeagueGift > 0)
            {
                m_Alliance_Gift_spr.SetActive(true);
                //超过99
                m_Alliance_Gift_Num.text = UnityEngineExtends.Format_Num(leg.AllianceLeagueGift, 99, "...");
            }
            else
            {
                m_Alliance_Gift_spr.SetActive(false);
            }
        }
    }

    //帮助
    void Upadte_Help_Count(UserLeague leg)
    {
        if (m_Alliance_Help_spr != null)
        {
            if (leg.AllianceHelpNum > 0)
            {
                m_Alliance_Help_spr.SetActive(true);
                //超过99
                m_Alliance_Help_Num.text = UnityEngineExtends.Format_Num(leg.AllianceHelpNum, 99, "...");
            }
            else
            {
                m_Alliance_Help_spr.SetActive(false);
            }
        }
    }

    //战争
    void Upadte_War_Count(UserLeague leg)
    {
        if (m_Alliance_WC_spr != null)
        {
            if (leg.LeagueWar_Count > 0)
            {
                m_Alliance_WC_spr.SetActive(true);
                //超过99
                UiExtend.SetText(m_Alliance_WC_Num, UnityEngineExtends.Format_Num(leg.LeagueWar_Count, 99, "..."));
            }
            else
            {
                m_Alliance_WC_spr.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Set_Main_Btn_Num_State.捐赠
    /// </summary>
    /// <param name="leg"></param>
    private void Upadte_Donate_Count(UserLeague leg)
    {
        if (m_Alliance_Donate_spr != null)
        {
            // Shown while Get_New_REFESH_PRICE_count is positive. ConBtnEventDonatePanel stores a
            // new AREFESHPRICET time just before calling this method again.
            if (leg.Get_New_REFESH_PRICE_count() > 0)
            {
                m_Alliance_Donate_spr.SetActive(true);
            }
            else
            {
                m_Alliance_Donate_spr.SetActive(false);
            }
        }
    }

    //联盟商店红点状态设置
    void Upadte_Shop_Count(UserLeague leg)
    {
        if (m_Alliance_Shop_spr != null)
        {
            // The shop badge needs both a positive group-buy count and at least one loaded
            // group-purchase item. If either is missing, it is hidden.
            if (leg.Get_New_GROUP_BUY_count() > 0 && AllianceShopDataModel.GroupPurchaseItemDatas.Count > 0)
            {
                m_Alliance_Shop_spr.SetActive(true);
            }
            else
            {
                m_Alliance_Shop_spr.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 更新联盟旗帜引用  (这是不好的代码， 程序本身应该有IconPanel，防止滑动顺序改变而出错)
    /// </summary>
    /// <param name="_parent">Flag.父节点</param>
    /// <param name="_info">数据</param>
    private void Update_League_flag(Transform _parent, LeagueFlagInfo _info)
    {
        // On the first call, the flag is marked as set up, a LeagueFlag_Item is added and
        // initialised, the item is parented to the flag slot, and the render-queue fix is
        // scheduled 0.3 seconds later. Later calls reuse that component and only refresh and
        // re-parent it, so AddComponent runs once per window.
        if (!Flag_Have_Add_Mgr)
        {
            //添加进去
            Flag_Have_Add_Mgr = true;
            m_Flag_item.SetActive(true);
            LeagueFlag_Item flag = m_Flag_item.gameObject.AddComponent<LeagueFlag_Item>();
            flag.InitFields(_info, 3020);
            UIUsefulTool.SetGridChild(m_Flag_item, _parent, true);
            Invoke("Set_Flag_FAX_RendQ", 0.3f);
        }
        else
        {
            m_Flag_item.GetComponent<LeagueFlag_Item>().Update_Flag_All(_info);
            UIUsefulTool.SetGridChild(m_Flag_item, _parent, true);
        }
    }

    //联盟旗帜.设置层级
    private void Set_Flag_FAX_RendQ()
    {
        // Picks a sprite from the visible info panel as a draw-order reference: Language on Main,
        // AllyName on Other. Its NGUI draw call exists only after it has been rendered, so while
        // there is none the method schedules itself again every 0.3 seconds. Once it exists, the
        // flag's queue is set one above it (3000 becomes 3001), so the flag draws over that panel.
        UISprite _back_fax = null;
        if (MainInfoPanel != null && MainInfoPanel.gameObject.activeSelf)
        {
            _back_fax = this.getElement<UISprite>(MainInfoPanel.transform, "Language");
        }
        else if (OtherInfoPanel != null && OtherInfoPanel.gameObject.activeSelf)
        {
            _back_fax = this.getElement<UISprite>(OtherInfoPanel.transform, "AllyName");
        }
        if (_back_fax != null && _back_fax.drawCall != null)
        {
            m_Flag_item.GetComponent<LeagueFlag_Item>().Set_Fax_RendQ(_back_fax.drawCall.renderQueue + 1);
        }
        else
        {
            Invoke("Set_Flag_FAX_RendQ", 0.3f);
        }
    }

    void Event_Update_Flag(CoreEvent<bool> e)
    {
        // Acts only while the own-league panel is visible. The flag is refreshed from
        // UserLeagueInfo, not from the event data.
        if (MainInfoPanel && MainInfoPanel.gameObject.activeSelf)
        {
            m_Flag_item.GetComponent<LeagueFlag_Item>().Update_Flag_All(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag);
        }
    }

    private void ColseConBtn(UIButton btn)
    {
        // Disables the button and tints its spr_Pic icon black. Nothing in this window enables it
        // again.
        SetButtonDisable(btn);
        this.getElement<UISprite>(btn.transform, "spr_Pic").color = Color.black;
    }

    private void AllicLangueSetFunc(int id)
    {
        // Looks the language id up in the language config. key_name gives the I18N key for the
        // label, and icon_2 gives the flag sprite. An empty key_name leaves both widgets
        // unchanged. The widgets are always searched under MainInfoPanel.
        languageLable = this.getElement<UILabel>(MainInfoPanel, "Language/lbl_LanType");
        languageFlg = this.getElement<UISprite>(MainInfoPanel, "Language/spr_Country");
        var _langT = ConfigMgr.Instance.getValue(id, "key_name", "language");
        if (!string.IsNullOrEmpty(_langT))
        {
            if (languageLable)
            {
                languageLable.text = I18N.T(_langT);
            }
            if (languageFlg)
            {
                languageFlg.spriteName = ConfigMgr.Instance.getValue(id, "icon_2", "language");
            }
        }
    }

    #endregion


    #region   上部    Other Info Panel 信息填充  申请加入的未入盟会员。   未加入联盟者可见

    /// <summary>
    /// 关闭联盟成员弹框
    /// </summary>
    void OnCloseMemberPop()
    {
        // Target of EventSysteam.OnCloseMemberPop, so other code can close the member action
        // popup.
        closePopup();
    }

    /// <summary>
    /// 更新联盟礼物等级
    /// </summary>
    void OnUpdateAllianceGiftUI()
    {
        // Writes the gift level from UserLeagueInfo into whichever info panels exist. The Other
        // panel label therefore also receives the player's own league gift level.
        if (MainInfoPanel)
        {
            this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllGift").text = string.Format(I18N.T("alliance_14"), DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel);
        }

        if (OtherInfoPanel)
        {
            this.getElement<UILabel>(OtherInfoPanel.transform, "AllPresent/lbl_lv").text = string.Format(I18N.T("alliance_14"), DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel);
        }
    }

    /// <summary>
    /// 更新UsualPanel-MainInfo
    /// </summary>
    /// <param name="league">联盟数据(这里本不应该再次传参)</param>
    private void SetUsualPanelInfo_Main(UserLeague league)
    {
        // Returns with an error log when there is no league data, or when the reply arrives while
        // Init_UsualPanel_info_Main has not built the panel.
        if (league == null || MainInfoPanel == null)
        {
            Log.E("league或者MainInfoPanel是空的！！！");
            return;
        }
        //联盟旗帜
        Transform _parent = MainInfoPanel.transform.FindChild("flag");
        Update_League_flag(_parent, league.LeagueFlag);
        //联盟名
        this.getElement<UILabel>(MainInfoPanel.transform, "AllName/lbl_AName").text = string.Format("[{0}]{1}", league.LeagueTag, league.LeagueName);
        //顶部显示部分
        this.getElement<UILabel>(MainInfoPanel.transform, "UserName/lbl_UName").text = string.Format(I18N.T("alliance_11"), league.LeaderName);
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllLv").text = string.Format(I18N.T("alliance_12"), league.LeagueLevel);
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllPopNum").text = string.Format(I18N.T("alliance_13"), league.LeagueMebCount, league.MaxMemeber);
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllGift").text = string.Format(I18N.T("alliance_14"), league.GiftLevel);
        // {0:0,0} groups thousands, so a power of 1234567 is shown as 1,234,567. The tag and name
        // above combine as [tag]name, for example [ABC]Wolves.
        this.getElement<UILabel>(MainInfoPanel.transform, "AllStrNum/lbl_lv").text = string.Format(I18N.T("alliance_2_3"), string.Format("{0:0,0}", league.LeaguePower));

        // The language here is taken from UserLeagueInfo rather than from the league argument. Its
        // row is found in the full language table by the id converted to a string.
        int _langId = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage;
        languageLable = this.getElement<UILabel>(MainInfoPanel.transform, "Language/lbl_LanType");
        languageFlg = this.getElement<UISprite>(MainInfoPanel.transform, "Language/spr_Country");
        var lineConfig = ConfigMgr.Instance.getTable("language");
        var _langT = lineConfig["" + _langId]["key_name"];
        languageLable.text = I18N.T(_langT);
        languageFlg.spriteName = lineConfig["" + _langId]["icon_2"];
    }

    /// <summary>
    /// 初始化信息界面
    /// </summary>
    private void Init_UsualPanel_info_other()
    {
        // Only activates the other-league panel. SetUsualPanelInfo_Other fills it when the league
        // info event arrives with false.
        OtherInfoPanel = getChild("AllMain/Mid/Panels/UsualPanel/Other");
        OtherInfoPanel.SetActive(true);
    }

    /// <summary>
    /// 更新UsualPanel-OtherInfo
    /// </summary>
    /// <param name="league">是隶属UserLeague的数据</param>
    private void SetUsualPanelInfo_Other(UserLeague league)
    {
        // Nothing is updated when TempUserLeague is null.
        if (league == null)
        {
            return;
        }

        //联盟名
        this.getElement<UILabel>(OtherInfoPanel.transform, "AllyName/lbl_AName").text = string.Format("[{0}]{1}", league.LeagueTag, league.LeagueName);
        //盟主名
        this.getElement<UILabel>(OtherInfoPanel.transform, "UserName/lbl_Name").text = string.Format(I18N.T("alliance_11"), league.LeaderName);
        //战力
        this.getElement<UILabel>(OtherInfoPanel.transform, "FightNum/lbl_cont").text = string.Format(I18N.T("alliance_2_3"), league.LeaguePower.ToString("N0"));
        //人数
        this.getElement<UILabel>(OtherInfoPanel.transform, "lbl_PopNum").text = string.Format(I18N.T("alliance_13"), league.LeagueMebCount, league.MaxMemeber);
        //公告信息
        this.getElement<UILabel>(OtherInfoPanel.transform, "ScrollView/Label").text = league.LeagueManifesto;
        //礼物
        this.getElement<UILabel>(OtherInfoPanel.transform, "AllPresent/lbl_lv").text = string.Format(I18N.T("alliance_14"), league.GiftLevel);
        //等级
        this.getElement<UILabel>(OtherInfoPanel.transform, "lbl_lv").text = string.Format(I18N.T("alliance_12"), league.LeagueLevel);
        //语言
        int _langId = league.LeagueLanguage;
        // The language comes from the argument here. When getLine finds no row, the label and flag
        // keep their previous content.
        languageLable = this.getElement<UILabel>(OtherInfoPanel.transform, "Language/lbl_LanType");
        languageFlg = this.getElement<UISprite>(OtherInfoPanel.transform, "Language/spr_Country");
        var lineItem = ConfigMgr.Instance.getLine(_langId, "language");
        if (lineItem != null)
        {
            languageLable.text = I18N.T(lineItem["key_name"]);
            languageFlg.spriteName = lineItem["icon_2"];
        }

        //联盟旗帜资源
        Transform _parent = OtherInfoPanel.transform.FindChild("flag");
        // The same m_Flag_item is reused and moved under this panel's flag slot.
        Update_League_flag(_parent, league.LeagueFlag);

        //设置“是否加入联盟”按钮
        SetJoinBtn(league);
    }

    /// <summary>
    /// 设置“是否加入联盟”按钮,加号和宣战
    /// </summary>
    private void SetJoinBtn(UserLeague league)
    {
        // The layout depends on whether the player has a league. With SelfLeagueID 0, only a
        // centred join button is shown, disabled with the applied text when IsAppliedthisLeague is
        // true. In a league, the two buttons sit at x -100 and 100 and act as declare-war and
        // friendship. They are enabled only for another league, a player rank of at least 4 and a
        // declare_war value of 6; otherwise both are disabled and unbound.
        UIButton btnJoin = this.getElement<UIButton>(OtherInfoPanel.transform, "Btn_Join");
        UIButton btnFriendly = this.getElement<UIButton>(OtherInfoPanel.transform, "Btn_Friendly");

        if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
        {
            btnFriendly.gameObject.SetActive(false);
            btnJoin.transform.localPosition = new Vector3(0, -549, 0);
            if (DataMgr.Instance.LeagueData.IsAppliedthisLeague(league.LeagueID))
            {
                SetButtonDisable(btnJoin, I18N.T("alliance_17"));
                btnJoin.onClick.Clear();
            }
            else
            {
                SetButtonEnable(btnJoin, I18N.T("alliance_16"));
                SetButtonClickEvent(btnJoin, OnJoinLeague);
            }
        }
        else
        {
            btnJoin.transform.localPosition = new Vector3(-100, -549, 0);
            btnFriendly.transform.localPosition = new Vector3(100, -549, 0);
            btnFriendly.gameObject.SetActive(true);
            if (league.LeagueID != DataMgr.Instance.LeagueData.SelfLeagueID && DataMgr.Instance.UserData.LeagueRank >= 4 && league.declare_war == 6)
            {
                SetButtonEnable(btnJoin, I18N.T("union_battle_32"));
                // Both buttons call Btn_Declare_War with the league id and name. The last argument
                // chooses war (1) or friendship (2).
                SetButtonClickEvent(btnJoin, Btn_Declare_War, league.LeagueID, league.LeagueName, 1);
                SetButtonEnable(btnFriendly, I18N.T("union_friendship_1"));
                SetButtonClickEvent(btnFriendly, Btn_Declare_War, league.LeagueID, league.LeagueName, 2);
            }
            else
            {
                SetButtonDisable(btnJoin, I18N.T("union_battle_32"));
                btnJoin.onClick.Clear();
                SetButtonDisable(btnFriendly, I18N.T("union_friendship_1"));
                btnFriendly.onClick.Clear();
            }
        }
    }

    /// <summary>
    /// 给联盟发送邮件
    /// </summary>
    void BtnEvent_AllianceEmail()
    {
        // Hides this window and opens mail writing with user id 0, empty names and type 1.
        // Send_email instead uses type 2 with one member's id and name.
        this.Hide();
        Email_User_info userinfo = new Email_User_info(0, string.Empty, string.Empty,
            1, string.Empty);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, userinfo);
    }

    /// <summary>
    /// 联盟礼物界面
    /// </summary>
    void BtnEvent_AllianceGift()
    {
        // This window is hidden, not closed, before the gift page opens, so it keeps its built
        // state.
        this.Hide();
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Gift);
    }

    /// <summary>
    /// 联盟战力弹出
    /// </summary>
    void BtnEvent_StrengthPOP()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_strengthPOP);
    }


    /// <summary>
    /// 联盟帮助界面
    /// </summary>
    private void ConBtnEventHelpPanel()
    {
        // Opens the help page with an int argument of 1.
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceHelp, 1);
    }

    /// <summary>
    /// 联盟战争界面
    /// </summary>
    private void ConBtnEventWarPanel()
    {
        // Only sends the fight-list request with 0. No page is opened from here.
        NetMgr.Instance.NetMsgAllianceCastle.Get_League_Fight_List_Request(0);
    }

    /// <summary>
    /// 联盟秘宝捐赠
    /// </summary>
    private void ConBtnEventDonatePanel()
    {
        // Sends the donate info request together with the page to open, then saves the current
        // time as AREFESHPRICET in PlayerPrefs. The donate badge is then recomputed, and the main
        // UI is told to refresh the alliance button count.
        NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_Donate_Res);
        PlayerPrefs.SetString("AREFESHPRICET", DateTimeUtil.NowtoUTP().ToString());
        Upadte_Donate_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
        EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(CoreEvent.MainUI_SubBtnNum, EButton.BtnAlliance));
    }

    /// <summary>
    /// 联盟科技
    /// </summary>
    private void ConBtnEventTechPanel()
    {
        UIMgr.Instance.Open(EUIPage.UI_Alliance_Technology);
    }

    /// <summary>
    /// 联盟调动界面
    /// </summary>
    private void ConBtnEventTransPanel()
    {
        // Transfer and reinforcement both show the member-list popup first and then request the
        // own league's member list, with type 1 or 2. OnSetMemeberPopup fills the popup only while
        // it is visible, so the popup must be shown before the reply.
        MemListOpePopup.SetActive(true);
        NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID, 1);
    }

    /// <summary>
    /// 联盟增援界面
    /// </summary>
    private void ConBtnEventReinForcePanel()
    {
        MemListOpePopup.SetActive(true);
        NetMgr.Instance.UINetAlliaceMsg.Get_LeagueMember_List_Request(DataMgr.Instance.LeagueData.SelfLeagueID, 2);
    }

    /// <summary>
    /// 联盟任务界面
    /// </summary>
    private void ConBtnEventMissionPanel()
    {
        // Only sends the daily-task request for the alliance task type.
        DailyTaskMgr.Instance.Get_Daily_Task_Request(TaskType.AllianceTask);
    }

    /// <summary>
    /// 联盟商店
    /// </summary>
    private void ConBtnEventLeagueShop()
    {
        // The shop opens only when LeagueCastle_State is 1; any other state shows an info dialog.
        // On open, the shop list is requested and the visit time is saved as AGROUPBUYT. The
        // window is then hidden, and the shop badge and main-UI count are refreshed.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("magic_btn_4"), I18N.T("union_shop_info"));
        }
        else
        {
            UIMgr.Instance.Open(EUIPage.UI_AllianceShop);
            AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
            PlayerPrefs.SetString("AGROUPBUYT", DateTimeUtil.NowtoUTP().ToString());
            this.Hide();
            Upadte_Shop_Count(DataMgr.Instance.LeagueData.UserLeagueInfo);
            EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(CoreEvent.MainUI_SubBtnNum, EButton.BtnAlliance));
        }
    }

    /// <summary>
    /// 盟主管理
    /// </summary>
    private void ConBtnEventManagerPanel()
    {
        // Opens the management page with no argument.
        UIMgr.Instance.Open(EUIPage.UI_AllianceManger);
    }


    #endregion



    #region  宣战和联盟邀请   （为了美观而不再联盟加入按钮上点击，而是分开到两个按钮上）

    void Btn_Declare_War(int leagueid, string leagueName, int opeartion)
    {
        // The join button is disabled before either action, so it cannot be pressed again while
        // the war request or the friendship popup is pending.
        SetButtonDisable(this.getElement<UIButton>(OtherInfoPanel.transform, "Btn_Join"), I18N.T("union_battle_32"));

        if (opeartion == 1)
        {
            NetMgr.Instance.NetMsgAllianceCastle.League_Declare_War_Request(leagueid);  //联盟宣战
        }
        else
        {
            Open_MakeFriend(leagueid, leagueName);
        }
    }

    /// <summary>
    /// 加入联盟
    /// </summary>
    void OnJoinLeague()
    {
        // A join request is sent only when the displayed league differs from the player's own. It
        // carries the player's user id.
        if (m_Choiced_Leagueid != DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_Join_League_Request(m_Choiced_Leagueid, DataMgr.Instance.UserData.UserId);
        }
    }

    /// <summary>
    /// 刷新联盟主界面(自己加入联盟)
    /// </summary>
    /// <param name="e"></param>
    void OnRefreshMainLeaguePanel(CoreEvent<bool> e)
    {
        // Closes the block raised in fillContent. True fills the Main panel from UserLeagueInfo,
        // and false fills the Other panel from TempUserLeague.
        UIMgr.Instance.CloseReqBlock();
        if (e.Data)
        {
            SetUsualPanelInfo_Main(DataMgr.Instance.LeagueData.UserLeagueInfo);
        }
        else
        {
            SetUsualPanelInfo_Other(DataMgr.Instance.LeagueData.TempUserLeague);
        }
    }

    /// <summary>
    /// 刷新联盟主界面(联盟申请加入)
    /// </summary>
    /// <param name="e"></param>
    void OnRefreshMainOtherPanel(CoreEvent<bool> e)
    {
        // After a successful application, the join button is disabled with the applied text, the
        // same state SetJoinBtn uses for an earlier application.
        SetButtonDisable(this.getElement<UIButton>(OtherInfoPanel.transform, "Btn_Join"), I18N.T("alliance_17"));
    }

    /// <summary>
    /// 申请联盟友好界面
    /// </summary>
    /// <param name="leagueId"></param>
    /// <param name="leagueName"></param>
    void Open_MakeFriend(int leagueId, string leagueName)
    {
        // Sets the popup texts, hooks the input check and binds the send and cancel buttons for
        // the given league. The placeholder text is reset before the popup is shown.
        this.getElement<UILabel>(m_MakeFriend_Pop, "temp_BG/PosName").text = I18N.T("union_friendship_1");   //标题
        this.getElement<UILabel>(m_MakeFriend_Pop, "Label_tips").text = string.Format(I18N.T("union_friendship_2"), leagueName);     //提示1
        this.getElement<UILabel>(m_MakeFriend_Pop, "Label_tips1").text = I18N.T("union_friendship_3");   //提示2
        this.getElement<UILabel>(m_MakeFriend_Pop, "btnCancel/Label").text = I18N.T("research_btn_2");   //取消按钮
        this.getElement<UILabel>(m_MakeFriend_Pop, "btnSearch/Label").text = I18N.T("mail_send");        //确定按钮

        UILabel lblLimit = this.getElement<UILabel>(m_MakeFriend_Pop, "info_bg/Lbl_Count");              //输入限制
        UILabel lblInput = this.getElement<UILabel>(m_MakeFriend_Pop, "info_bg/Label");                  //输入内容 

        //公告输入监控
        EventDelegate e = new EventDelegate(this, "InputChangeEvent");
        // EventDelegate binds InputChangeEvent by its name string, so renaming that method breaks
        // the hook. Parameters 0 to 2 must follow its signature order: input, text label, counter
        // label.
        e.parameters[0] = new EventDelegate.Parameter(m_Input);
        e.parameters[1] = new EventDelegate.Parameter(lblInput);
        e.parameters[2] = new EventDelegate.Parameter(lblLimit);
        m_Input.onChange.Add(e);

        //确定按钮
        SetButtonClickEvent(this.getElement<UIButton>(m_MakeFriend_Pop, "btnSearch"), Btn_MakeFriend, leagueId);

        //关闭界面操作
        SetButtonClickEvent(this.getElement<UIButton>(m_MakeFriend_Pop, "btnCancel"), Btn_Cancle_Pop);
        // Cancel and the dark background both only hide the popup. The typed text and the league
        // binding stay until the next open.
        SetButtonClickEvent(this.getElement<UIButton>(m_MakeFriend_Pop, "BlackBg"), Btn_Cancle_Pop);

        m_input_tips.text = I18N.T("union_friendship_4");       //默认提示语
        m_MakeFriend_Pop.gameObject.SetActive(true);
    }

    /// <summary>
    /// 输入内容变化时限制字数
    /// </summary>
    private void InputChangeEvent(UIInput input, UILabel lbl, UILabel lblLimit)
    {
        // Counts bytes with the default encoding, so one character may use more than one byte. If
        // the new text exceeds 50 bytes, the input is reset to the last accepted text and the
        // counter is not rewritten. Otherwise the text becomes the accepted one and the counter
        // shows, for example, 23/50.
        m_String_now = input.value;
        m_conten_count = System.Text.Encoding.Default.GetByteCount(m_String_now);
        if (m_conten_count > WordNumLimit)
        {
            input.value = m_String_pre;
            m_conten_count = WordNumLimit;
            return;
        }
        else
        {
            m_String_pre = m_String_now;
            lblLimit.text = string.Format("{0}/{1}", m_conten_count, WordNumLimit);
        }
    }

    /// <summary>
    /// 申请联盟友好
    /// </summary>
    /// <param name="leagueid"></param>
    void Btn_MakeFriend(int leagueid)
    {
        // Sends the friendship request with the typed message and closes the popup. The friendly
        // button is then disabled and unbound, so it cannot be pressed again until SetJoinBtn
        // binds it once more.
        NetMgr.Instance.NetMsgAllianceCastle.League_Make_Friendly_Request(leagueid, m_Input.value);

        Btn_Cancle_Pop();

        UIButton btnFriendly = this.getElement<UIButton>(OtherInfoPanel.transform, "Btn_Friendly");
        SetButtonDisable(btnFriendly, I18N.T("union_friendship_1"));
        btnFriendly.onClick.Clear();
    }

    /// <summary>
    /// 关闭
    /// </summary>
    void Btn_Cancle_Pop()
    {
        m_MakeFriend_Pop.gameObject.SetActive(false);
    }

    #endregion



    #region 第二页   所有的成员
    /// <summary>
    /// Input state for InputChangeEvent: the last accepted text, the current text and its byte
    /// count. The count is -1 before any input.
    /// </summary>
    private string m_String_pre = "";
    private string m_String_now = "";
    private int m_conten_count = -1;
    /// <summary>
    /// 使用GridTool来自动填充成员界面
    /// </summary>
    void Init_Member_Panel()
    {
        // Caches the member tab grid, its scroll view and the row template. It then hooks each
        // rank tab, Tab_1 to Tab_5, to ToggleEventFoldTab together with its rank.
        m_Mem_ScrollView = getChild("AllMain/Mid/Panels/MumberPanel/ScrollView").GetComponent<UIScrollView>();
        MemTabGrid = getChild("AllMain/Mid/Panels/MumberPanel/ScrollView/TabGrid");
        MemberItem = getChild("AllMain/MemItem");

        UIToggle tog = null;
        for (int i = 1; i < 6; i++)
        {
            tog = this.getElement<UIToggle>(MemTabGrid.transform, string.Format("Tab_{0}/Btn_Bg", i));
            // Bound by method name, so ToggleEventFoldTab must keep its name and its (GameObject,
            // int) parameters.
            EventDelegate e = new EventDelegate(this, "ToggleEventFoldTab");
            e.parameters[0] = new EventDelegate.Parameter(tog.gameObject);
            e.parameters[1] = new EventDelegate.Parameter(i);
            tog.onChange.Add(e);
        }

        MemOperPopup = getChild("Popup/MemberPop");
        MemBtn_Close = this.getElement<UIButton>(MemOperPopup.transform, "BlackBg");
        MemBtn_Get_Out = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Out");
        MemBtn_Up_Rank = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Up");
        MemBtn_Give_Gift = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Gift");
        MemBtn_Look_Info = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Detail");
        MemBtn_Send_Email = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Mail");
        MemBtn_Army_Help = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Enforce");
        MemBtn_Res_Help = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Help");
        MemBtn_Down_Rank = this.getElement<UIButton>(MemOperPopup.transform, "Grid/Btn_Down");

        SetButtonClickEvent(MemBtn_Close, closePopup);


        //二级操作
        m_MemList_ScrollView = this.getElement<UIScrollView>("Popup/MumberPanel/ScrollView");
        // The member-list popup gets the same five fold toggles. It starts hidden, and the
        // transfer and reinforce buttons show it.
        MemListOpePopup = getChild("Popup/MumberPanel");
        MemListOpePopup.SetActive(false);
        MemListPopupGrid = getChild(MemListOpePopup, "ScrollView/TabGrid");
        for (int i = 1; i < 6; i++)
        {
            tog = this.getElement<UIToggle>(MemListPopupGrid.transform, string.Format("Tab_{0}/Btn_Bg", i));
            EventDelegate e = new EventDelegate(this, "ToggleEventFoldTab");
            e.parameters[0] = new EventDelegate.Parameter(tog.gameObject);
            e.parameters[1] = new EventDelegate.Parameter(i);
            tog.onChange.Add(e);
        }

        //城池面板
        MemCityPopup = getChild("Popup/CityPop");
        SetButtonClickEvent(this.getElement<UIButton>(MemCityPopup.transform, "BlackBg"), CloseTarnsPopup);

        // Three city slots, City0 to City2, each call CityToggleChangeEvent. The digit in each
        // slot name is its index into TempUserCasetle.
        for (int i = 0; i < 3; i++)
        {
            tog = this.getElement<UIToggle>(MemCityPopup.transform, "Citys/City" + i);
            SetToggleValueChangeEvent(tog, CityToggleChangeEvent, tog);
        }
    }

    #endregion


    #region 联盟宣言

    void CommentTogChangeEvent(GameObject go)
    {
        // When the toggle turns on, the time is saved as ACommentT and the main UI is asked to
        // refresh the alliance button count.
        UIToggle tog = go.GetComponent<UIToggle>();
        if (tog.value)
        {
            PlayerPrefs.SetString("ACommentT", DateTimeUtil.NowtoUTP().ToString());
            EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(CoreEvent.MainUI_SubBtnNum, EButton.BtnAlliance));
        }
    }

    #endregion

    #region 联盟成员

    /// <summary>
    /// 刷新联盟人数显示
    /// </summary>
    /// <param name="e"></param>
    void DeleteInvitorItemFunc(CoreEvent<ulong> e)
    {
        // Rewrites the member count on the own-league panel from UserLeagueInfo as current and
        // maximum.
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllPopNum").text = string.Format(I18N.T("alliance_13"), DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueMebCount, DataMgr.Instance.LeagueData.UserLeagueInfo.MaxMemeber);
    }

    /// <summary>
    /// 请求展示成员面板
    /// </summary>
    /// <param name="e">预留参数</param>
    void OnSetMemberPanel(CoreEvent<bool> e)
    {
        if (MemListOpePopup && MemListOpePopup.gameObject.activeSelf)
        {
            return;//当弹劾面板出现时无须刷新面板
        }

        // Only a true flag rebuilds the page. The rows are cleared, the scroll view's clip offset
        // and position are reset to the top, and new rows are built from Temp_LeagueMemberData.
        if (e.Data)
        {
            ClearMemberPanel(MemTabGrid);
            m_Mem_ScrollView.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            m_Mem_ScrollView.transform.localPosition = Vector3.zero;
            UpadateMemberPanel();
        }
    }

    void ClearMemberPanel(Transform tabPanel)
    {
        Transform itemGrid = null;
        for (int i = 1; i < 6; i++)//员里级别
        {
            // Each rank tab keeps its rows under infoPanel/itemGrid. The removal is immediate, so
            // the grids are empty before new rows are added.
            itemGrid = getChild(tabPanel, "Tab_" + i + "/infoPanel/itemGrid");
            itemGrid.RemoveAllChildImmediate();//根据遍历一个移除一个往后移， 所有应该使用这种方法。
        }
    }

    /// <summary>
    /// 更新成员面板
    /// </summary>
    private void UpadateMemberPanel()
    {
        // Viewing the own league with rank 0 is treated as not being in a league, so nothing is
        // drawn.
        if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID && DataMgr.Instance.UserData.LeagueRank == 0)
            return;//未加入联盟，则不需要刷新面板

        // Per-rank counts for the tab headers, indexed by rank minus 1. Ranks must therefore be 1
        // to 5 to match Tab_1..Tab_5 and this array.
        int[] arrayOfNum = new int[5] { 0, 0, 0, 0, 0 };
        List<LeagueMemberData> members = DataMgr.Instance.LeagueData.Temp_LeagueMemberData;
        LeagueMemberData info = null;
        for (int i = 0; i < members.Count; i++)
        {
            info = members[i];
            Transform go = MemberItem.InstantiateObj();
            if (!go) continue;
            // Each row is named by its user id. Delete_Member_Update relies on this name to find
            // and destroy the row.
            go.name = info.UserId.ToString();

            this.getElement<Transform>(go.transform, "spr_Head").SetPlayerHeadIconGroup("icon", info.IconId, info.VipLv);
            //名字等级
            this.getElement<UILabel>(go.transform, "lbl_Name").text = info.Name;
            // Power uses the ###,### format, so 12345 becomes 12,345.
            this.getElement<UILabel>(go.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), info.Fighting.ToString("###,###"));
            //种族
            for (int j = 0, jMax = info.RaceList.Count; j < jMax; j++)
            {
                // Race icons fill slots race1, race2 and so on in list order, with the sprite
                // Spr_ZhongZu_0 followed by the race id. The grid is then repositioned so the
                // shown slots close up.
                this.getElement<UISprite>(go.transform, string.Format("raceList/race{0}", j + 1)).spriteName = "Spr_ZhongZu_0" + info.RaceList[j];
                getChild(go.transform, string.Format("raceList/race{0}", j + 1)).gameObject.SetActive(true);
            }
            UIGrid race_list = this.getElement<UIGrid>(go.transform, "raceList");
            race_list.Reposition();
            //时间显示
            Show_Player_Leave_Time(this.getElement<UILabel>(go.transform, "lbl_Time"), info.LeaveTime, info.LoginTime);
            //操作按钮
            UIButton btnHandler = this.getElement<UIButton>(go.transform, "Btn_Oper");
            UIButton look_info = this.getElement<UIButton>(go.transform, "spr_Head/player_box");
            // In the own league, the operate button is enabled unless the row is the player, or
            // the union_operation cell for the player's rank and column lv plus the member's rank
            // is "0". In another league, the button is hidden and clicking the head opens that
            // player's info.
            if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
            {
                string btnhand_str = I18N.T("alliance_administration_3_1");
                string btntemp = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.LeagueRank, string.Format("lv{0}", info.LeagueRank), "union_operation");
                if (info.UserId == DataMgr.Instance.UserData.UserId || btntemp == "0")
                {
                    SetButtonDisable(btnHandler, btnhand_str);
                }
                else
                {
                    //操作按钮事件
                    var e = new EventDelegate(this, "BtnEventOperateMember");
                    // BtnEventOperateMember is bound by name, with this member as its only
                    // parameter.
                    e.parameters[0] = new EventDelegate.Parameter(info);
                    btnHandler.onClick.Add(e);
                    SetButtonEnable(btnHandler, btnhand_str);
                }
            }
            else
            {
                btnHandler.gameObject.SetActive(false);
                var e = new EventDelegate(this, "checkOtherMember");
                e.parameters[0] = new EventDelegate.Parameter(info);
                look_info.onClick.Add(e);
            }
            //拖动监听
            go.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;
            //添加节点
            UIUsefulTool.SetGridChild(go, getChild(MemTabGrid.transform, "Tab_" + info.LeagueRank + "/infoPanel/itemGrid"), true);
            // Rows go to the tab matching the member's rank, and the count for that rank grows by
            // one.
            arrayOfNum[info.LeagueRank - 1]++;
        }
        //更新界面
        string[] ranklist = null;
        // Rank names come from the own league or from TempUserLeague, depending on the displayed
        // league. Tab i shows name i-1 and a count such as the union_72 text followed by 4.
        // Setting every toggle to false collapses all tabs after a rebuild.
        if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            ranklist = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        }
        else
        {
            ranklist = DataMgr.Instance.LeagueData.TempUserLeague.LeagueRackName;
        }

        Transform tranAreadyList = null;
        for (int i = 1; i < 6; i++)
        {
            tranAreadyList = getChild(MemTabGrid.transform, "Tab_" + i + "/Btn_Bg");
            this.getElement<UILabel>(tranAreadyList.parent, "lbl_rank").text = ranklist[i - 1];
            this.getElement<UILabel>(tranAreadyList.parent, "lbl_num").text = I18N.T("union_72") + arrayOfNum[i - 1] + "";
            tranAreadyList.GetComponent<UIToggle>().value = false;
        }
    }

    void checkOtherMember(LeagueMemberData data)
    {
        if (data != null)
        {
            // Opens the player info page for a member of another league.
            UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, data.UserId);
        }
    }

    /// <summary>
    /// Two union_operation cells, both keyed by the player's rank and the member's rank, drive the
    /// popup. The lv{rank} cell lists the action codes that get a handler and are enabled. The
    /// lv{rank}_show cell lists which buttons are shown, with which label and in what order. For
    /// example, lv4 = 4|6 enables detail and rank-up, and a show list of 4|6 places them first and
    /// second.
    /// </summary>
    void BtnEventOperateMember(LeagueMemberData memInfo)
    {
        //1、重置弹泡
        ResetPopup();

        //2、更新弹泡信息
        curSelMemberInfo = memInfo;
        // The title is R, then the rank, three spaces and the name, so a rank 3 member reads R3
        // followed by the name.
        this.getElement<UILabel>(MemOperPopup.transform, "temp_BG/PosName").text = "R" + memInfo.LeagueRank + "   " + memInfo.Name;

        //3、显示弹泡按钮
        int mycurrank = DataMgr.Instance.UserData.LeagueRank;

        // Both cells are split on |. Code 9 reuses the kick button for account use, and code 10
        // reuses the rank-up button for transfer, so each of those buttons takes whichever of its
        // two codes comes later in the list.
        string[] info = ConfigMgr.Instance.getValue(mycurrank, "lv" + memInfo.LeagueRank, "union_operation").Split('|');
        string[] show = ConfigMgr.Instance.getValue(mycurrank, "lv" + memInfo.LeagueRank + "_show", "union_operation").Split('|');

        for (int i = 0; i < info.Length; i++)
        {
            string curJobs = info[i];
            if (curJobs == null) continue;
            switch (curJobs)
            {
                case "1":
                    SetButtonClickEvent(MemBtn_Res_Help, Resource_Help);
                    SetButtonEnable(MemBtn_Res_Help);//行政资源
                    break;
                case "2":
                    SetButtonClickEvent(MemBtn_Army_Help, Force_Help);
                    SetButtonEnable(MemBtn_Army_Help);//行政部队
                    break;
                case "3":
                    SetButtonClickEvent(MemBtn_Send_Email, Send_email);
                    SetButtonEnable(MemBtn_Send_Email);//发送邮件
                    break;
                case "4":
                    SetButtonClickEvent(MemBtn_Look_Info, Look_info);
                    SetButtonEnable(MemBtn_Look_Info);//查看详情
                    break;
                case "5":
                    //礼物
                    break;
                case "6":
                    SetButtonClickEvent(MemBtn_Up_Rank, Rank_up);
                    SetButtonEnable(MemBtn_Up_Rank);//升级
                    break;
                case "7":
                    SetButtonClickEvent(MemBtn_Down_Rank, Rank_Down);
                    SetButtonEnable(MemBtn_Down_Rank);//降阶
                    break;
                case "8":
                    SetButtonClickEvent(MemBtn_Get_Out, Get_Out);
                    SetButtonEnable(MemBtn_Get_Out);//开除
                    break;
                case "9":             //账号使用
                    SetButtonClickEvent(MemBtn_Get_Out, AccUse);
                    SetButtonEnable(MemBtn_Get_Out, null);
                    break;
                case "10":
                    SetButtonClickEvent(MemBtn_Up_Rank, Transfer);
                    SetButtonEnable(MemBtn_Up_Rank);//转让
                    break;
            }
        }

        UIButton ButtonTemp = null;
        string LabelTemp = string.Empty;
        // 起止数据结构
        for (int i = 0, iMax = show.Length; i < iMax; i++)
        {
            string curShow = show[i];
            if (curShow == null) continue;
            switch (curShow)
            {
                case "1":
                    ButtonTemp = MemBtn_Res_Help;
                    LabelTemp = "union_139";
                    break;
                case "2":
                    ButtonTemp = MemBtn_Army_Help;
                    LabelTemp = "union_140";
                    break;
                case "3":
                    ButtonTemp = MemBtn_Send_Email;
                    LabelTemp = "player_info_21";
                    break;
                case "4":
                    ButtonTemp = MemBtn_Look_Info;
                    LabelTemp = "union_operation_1";
                    break;
                case "5":             //礼物
                    ButtonTemp = MemBtn_Give_Gift;
                    LabelTemp = "union_141";
                    break;
                case "6":
                    ButtonTemp = MemBtn_Up_Rank;
                    LabelTemp = "union_operation_2";
                    break;
                case "7":
                    ButtonTemp = MemBtn_Down_Rank;
                    LabelTemp = "union_operation_3";
                    break;
                case "8":
                    ButtonTemp = MemBtn_Get_Out;
                    LabelTemp = "union_operation_4";
                    break;
                case "9":             //账号使用
                    ButtonTemp = MemBtn_Get_Out;
                    LabelTemp = "alliance_19";
                    break;
                case "10":
                    ButtonTemp = MemBtn_Up_Rank;
                    LabelTemp = "alliance_administration_10_2";
                    break;
            }
            // A label is applied only once a button has been chosen. The position i in the show
            // list becomes the button's sibling index, which the Reposition call below lays out.
            if (ButtonTemp)
            {
                this.getElement<UILabel>(ButtonTemp.transform, "Label").text = I18N.T(LabelTemp);
                ButtonTemp.gameObject.SetActive(true);
                ButtonTemp.transform.SetSiblingIndex(i);
            }
        }
        // The popup is shown before the grid is repositioned, so the layout uses the buttons
        // activated above.
        MemOperPopup.gameObject.SetActive(true);

        this.getElement<UIGrid>(MemOperPopup.transform, "Grid").Reposition();
    }

    /// <summary>
    /// 展开/收起按钮事件
    /// </summary>
    /// <param name="go">toggle</param>
    void ToggleEventFoldTab(GameObject go, int rank)
    {
        // Expanding a tab rotates its fold arrow. If the tab has rows, its height becomes 60 plus
        // 100 per row and its background 100 per row, so 3 rows give 360 and 300. An empty tab
        // keeps its collapsed size. Collapsing resets the height to 60, hides the rows and resets
        // both scroll views.
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle.value)
        {
            //折叠按钮
            go.transform.parent.Find("btn_fold").localRotation = Quaternion.Euler(0f, 0f, -90f);
            //更新列表
            UIGrid grid = this.getElement<UIGrid>(go.transform.parent, "infoPanel/itemGrid");
            int curMemberNum = grid.transform.childCount;
            if (curMemberNum > 0)
            {
                go.transform.parent.GetComponent<UIWidget>().height = 60 + 100 * curMemberNum;
                //背景图片调节
                this.getElement<UIWidget>(go.transform.parent, "infoPanel/itembg").height = 100 * curMemberNum;
                getChild(go.transform.parent, "infoPanel").gameObject.SetActive(true);
                grid.Reposition();
            }
        }
        else
        {
            go.transform.parent.GetComponent<UIWidget>().height = 60;
            go.transform.parent.FindChild("btn_fold").localRotation = Quaternion.Euler(0f, 0f, 0f);
            getChild(go.transform.parent, "infoPanel").gameObject.SetActive(false);
            m_MemList_ScrollView.ResetPosition();
            m_Mem_ScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// 重置操作面板
    /// </summary>
    void ResetPopup()
    {
        // Returns every action button to disabled, unbound and hidden, so only what
        // BtnEventOperateMember turns on for the next member can be pressed.
        SetButtonDisable(MemBtn_Get_Out);
        SetButtonDisable(MemBtn_Up_Rank);
        SetButtonDisable(MemBtn_Give_Gift);
        SetButtonDisable(MemBtn_Look_Info);
        SetButtonDisable(MemBtn_Send_Email);
        SetButtonDisable(MemBtn_Army_Help);
        SetButtonDisable(MemBtn_Res_Help);
        SetButtonDisable(MemBtn_Down_Rank);

        MemBtn_Get_Out.onClick.Clear();
        MemBtn_Up_Rank.onClick.Clear();
        MemBtn_Give_Gift.onClick.Clear();
        MemBtn_Look_Info.onClick.Clear();
        MemBtn_Send_Email.onClick.Clear();
        MemBtn_Army_Help.onClick.Clear();
        MemBtn_Res_Help.onClick.Clear();
        MemBtn_Down_Rank.onClick.Clear();

        MemBtn_Get_Out.gameObject.SetActive(false);
        MemBtn_Up_Rank.gameObject.SetActive(false);
        MemBtn_Give_Gift.gameObject.SetActive(false);
        MemBtn_Look_Info.gameObject.SetActive(false);
        MemBtn_Send_Email.gameObject.SetActive(false);
        MemBtn_Army_Help.gameObject.SetActive(false);
        MemBtn_Res_Help.gameObject.SetActive(false);
        MemBtn_Down_Rank.gameObject.SetActive(false);
    }

    void Delete_Member_Update(CoreEvent<bool> e)
    {
        // Uses curSelMemberInfo, set when the popup was opened, to find the row at
        // Tab_rank/infoPanel/itemGrid/userId and destroy it. The count label shows
        // Temp_LeagueMemberData.Count against MaxMemeber.
        string path = string.Format("Tab_{0}/infoPanel/itemGrid/{1}", curSelMemberInfo.LeagueRank, curSelMemberInfo.UserId);
        this.getElement<UILabel>(MainInfoPanel.transform, "lbl_AllPopNum").text = string.Format(I18N.T("alliance_13"), DataMgr.Instance.LeagueData.Temp_LeagueMemberData.Count, DataMgr.Instance.LeagueData.UserLeagueInfo.MaxMemeber);

        getChild(MemTabGrid, path).DestroyImmediateObj();
        // When an AFoldWidget update callback is set, it handles the layout; otherwise UpdatePanel
        // recomputes the affected tab.
        if (AFoldWidget.De_UpdataItem != null)
        {
            AFoldWidget.De_UpdataItem();
        }
        else
        {
            UpdatePanel(curSelMemberInfo.LeagueRank, curSelMemberInfo.UserId);
        }
    }

    void UpdatePanel(int rank, int userid)
    {
        // Recounts a rank tab after a row is removed. The label and the fold arrow follow the
        // child count, and the background height becomes count times cellHeight, so 4 rows of 100
        // give 400. Both grids are repositioned 0.1 seconds later by a timer whose callback first
        // checks they still exist. When no rows are left, the infoPanel is hidden.
        string path = "Tab_" + rank + "/infoPanel/itemGrid";
        UIGrid grid = this.getElement<UIGrid>(MemTabGrid, path);
        path = "Tab_" + rank + "/infoPanel/itembg";
        UIWidget tempWidget = this.getElement<UIWidget>(MemTabGrid, path);
        if (tempWidget)
        {
            //图标布局更新后在重新设置提示的人数
            path = "Tab_" + rank + "/lbl_num";
            this.getElement<UILabel>(MemTabGrid, path).text = string.Format("{0}{1}", I18N.T("union_72"), grid.transform.childCount);
            path = "Tab_" + rank + "/btn_fold";
            getChild(MemTabGrid, path).localRotation = Quaternion.Euler(0f, 0f, grid.transform.childCount > 0 ? -90 : 0);
            if (grid.transform.childCount > 0)
            {
                tempWidget.height = Mathf.RoundToInt(grid.transform.childCount * grid.cellHeight);
                TimerMgr.Instance.AddTimer(() =>
                    {
                        if (grid)
                            grid.Reposition();

                        if (MemTabGrid)
                            MemTabGrid.GetComponent<UIGrid>().Reposition();

                        return false;
                    }, 0.1f);
            }
            else
            {
                path = "Tab_" + rank + "/infoPanel";
                getChild(MemTabGrid, path).gameObject.SetActive(false);
            }
        }
    }

    void Get_Out()
    {
        // Sends the removal request for the selected member and closes the popup without waiting
        // for a reply. The row is removed when UIAlliance_DeleteMember reaches
        // Delete_Member_Update.
        NetMgr.Instance.UINetAlliaceMsg.Remove_Leaguer_Request(curSelMemberInfo.UserId);
        closePopup();
    }

    void AccUse()
    {
        // Requests account info for the selected member. The popup stays open.
        NetMgr.Instance.UINetAlliaceMsg.GetAccInfo(curSelMemberInfo.UserId);
    }

    void Transfer()
    {
        // Passes the selected member to the transfer page as its argument.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Alliance_TransferPOP, curSelMemberInfo);
    }

    void Rank_up()
    {
        if (curSelMemberInfo != null)
        {
            // The third argument is 0 here and 1 in Rank_Down. The member's current rank is sent
            // with it.
            NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.LeagueId, curSelMemberInfo.UserId,
                0, curSelMemberInfo.LeagueRank);
            closePopup();
        }
    }

    void Rank_Down()
    {
        if (curSelMemberInfo != null)
        {
            NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.LeagueId, curSelMemberInfo.UserId,
                1, curSelMemberInfo.LeagueRank);
            closePopup();
        }
    }

    void Give_gift()
    {
    }

    void Look_info()
    {
        if (curSelMemberInfo != null)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, curSelMemberInfo.UserId);
        }
    }

    void Send_email()
    {
        // Mail to one member: type 2 with that member's id and name.
        Email_User_info userinfo = new Email_User_info(curSelMemberInfo.UserId,
        curSelMemberInfo.Name, string.Empty, 2, string.Empty);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, userinfo);
    }

    void Force_Help()
    {
        // Popup actions use the same city-choice flow as the member-list popup: reinforcement
        // through OpenAidPopup and resource help through OpenTransPopup.
        OpenAidPopup(curSelMemberInfo);
    }

    void Resource_Help()
    {
        OpenTransPopup(curSelMemberInfo);
    }

    void closePopup()
    {
        // Also reached through EventSysteam.OnCloseMemberPop and from the kick and rank actions.
        MemOperPopup.gameObject.SetActive(false);
    }

    #endregion


    #region 联盟原日的统计

    //联盟统计界面初始化
    void Init_Statistics()
    {
        // In TestMode an empty UserLeague is used. Otherwise the league with the displayed id is
        // searched in OtherLeague, and the method returns without changes when that list is null
        // or empty.
        Log.W("SetLeagueNewbieStatistics.{0}", m_Choiced_Leagueid);
        UserLeague league = null;
        if (GameMgr.Instance.TestMode)
        {
            league = new UserLeague();
        }
        else
        {
            List<SimLeagueInfo> leglist = DataMgr.Instance.LeagueData.OtherLeague;
            if (leglist == null || leglist.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < leglist.Count; i++)
            {
                if (leglist[i].LeagueID == m_Choiced_Leagueid)
                {
                    league = leglist[i];
                    break;
                }
            }
        }
        set_value(league);
    }

    //联盟统计查看自己联盟时使用
    /// <summary>
    /// 更新联盟统计界面
    /// </summary>
    /// <param name="myleague"></param>
    void UpdataLeagueMainStatistics(UserLeague myleague)
    {
        // Same source choice as Init_Statistics, but for a league passed in. Outside TestMode, a
        // null league returns without changes.
        UserLeague league = null;
        if (GameMgr.Instance.TestMode)
        {
            league = new UserLeague();
        }
        else
        {
            league = myleague;
            if (league == null)
            {
                return;
            }
        }
        set_value(league);
    }

    /// <summary>
    /// 设置联盟统计内值
    /// </summary>
    private void set_value(UserLeague league)
    {
        // Writes the values held in the league into CountPanel, and a dash into each statistic
        // this method has no value for.
        Transform trans = getChild("AllMain/Mid/Panels/CountPanel");

        this.getElement<UILabel>(trans, "Info_Leader/lbl_Num").text = league.LeaderName;      //盟主

        this.getElement<UILabel>(trans, "Info_AlliaLv/lbl_Num").text = league.LeagueLevel.ToString();    //联盟等级

        this.getElement<UILabel>(trans, "Info_Member/lbl_Num").text = league.LeagueMebCount.ToString(); //成员人数

        this.getElement<UILabel>(trans, "Info_Langu/lbl_Num").text = league.LeaderIconID.ToString();   //联盟语言

        this.getElement<UILabel>(trans, "Info_StrNum/lbl_Num").text = league.LeaguePower.ToString();    //总战力

        this.getElement<UILabel>(trans, "Info_GiftLv/lbl_Num").text = league.LeagueLevel.ToString();    //礼物天赋

        this.getElement<UILabel>(trans, "Info_HolyTime/lbl_Num").text = "-";       //盟圣巡礼
        this.getElement<UILabel>(trans, "Info_BattSuc/lbl_Num").text = "-";        //战斗胜利
        this.getElement<UILabel>(trans, "Info_BattFail/lbl_Num").text = "-";       //战斗失败
        this.getElement<UILabel>(trans, "Info_BattPre/lbl_Num").text = "-";        //战斗比例

        //战争
        this.getElement<UILabel>(trans, "InfoWarSuc/lbl_Num").text = "-";       //战争胜利
        this.getElement<UILabel>(trans, "Info_WarFail/lbl_Num").text = "-";        //战争失败
        this.getElement<UILabel>(trans, "Info_WarPre/lbl_Num").text = "-";        //战争比例

        this.getElement<UILabel>(trans, "Info_HelpNum/lbl_Num").text = "-";        //协助
        this.getElement<UILabel>(trans, "Info_HelpPre/lbl_Num").text = "-";        //协助比例

        this.getElement<UILabel>(trans, "Info_GiftNum/lbl_Num").text = "-";        //礼物发送比例
    }
    #endregion


    #region  资源调动  增援，选择城池

    //关闭弹泡------成员操作
    void CloseMemberPopup()
    {
        // Hides the member-list popup, removes all its rows and hides each tab's infoPanel, so the
        // next open starts empty and collapsed.
        MemListOpePopup.SetActive(false);
        ClearMemberPanel(MemListPopupGrid);
        for (int i = 1; i < 6; i++)
        {
            getChild(MemListPopupGrid, "Tab_" + i + "/infoPanel").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置成员操作面板
    /// 1、调动
    /// 2、增援
    /// </summary>
    void OnSetMemeberPopup(CoreEvent<int> e)
    {
        // Fills the member-list popup only while it is visible, so a UIAlliance_HelpPanel event
        // that arrives after it was closed is ignored.
        if (MemListOpePopup && MemListOpePopup.gameObject.activeSelf)
        {
            SetMemberPopup(e.Data);
        }
    }

    void SetMemberPopup(int operType)
    {
        // Builds the popup rows in the same way as UpadateMemberPanel, but every row's button is
        // labelled and bound for the operation. Type 1 is transfer through BtnEventLeagueTrans,
        // and type 2 is reinforcement through BtnEventLeagueReinforce. The player's own row is
        // disabled.
        int[] arrayOfNum = new int[5] { 0, 0, 0, 0, 0 };
        List<LeagueMemberData> members = DataMgr.Instance.LeagueData.Temp_LeagueMemberData;
        LeagueMemberData info = null;
        EventDelegate e = null;
        //遍历控制器
        for (int i = 0; i < members.Count; i++)
        {
            info = members[i];
            Transform go = MemberItem.InstantiateObj();//创建成员。添加到容器中。
            if (!go) continue;
            go.name = info.UserId.ToString();
            this.getElement<Transform>(go.transform, "spr_Head").SetPlayerHeadIconGroup("icon", info.IconId, 1);
            //名字等级
            this.getElement<UILabel>(go.transform, "lbl_Name").text = info.Name;
            this.getElement<UILabel>(go.transform, "lbl_StrNum").text = string.Format(I18N.T("alliance_administration_1_1_3"), info.Fighting.ToString("###,###"));
            //时间
            Show_Player_Leave_Time(this.getElement<UILabel>(go.transform, "lbl_Time"), info.LeaveTime, info.LoginTime);
            //操作按钮
            UIButton btnHandler = this.getElement<UIButton>(go.transform, "Btn_Oper");
            string tmp = string.Empty;
            string operFunName = string.Empty;
            if (operType == 1)
            {
                tmp = I18N.T("btn_world_8"); operFunName = "BtnEventLeagueTrans";
            }
            else if (operType == 2)
            {
                tmp = I18N.T("btn_world_7"); operFunName = "BtnEventLeagueReinforce";
            }
            if (info.UserId == DataMgr.Instance.UserData.UserId)
            {
                SetButtonDisable(btnHandler, tmp);
            }
            else
            {
                //操作按钮事件
                e = new EventDelegate(this, operFunName);
                // The handler is bound by the name in operFunName, so these strings must match the
                // two method names.
                e.parameters[0] = new EventDelegate.Parameter(info);
                btnHandler.onClick.Add(e);
                SetButtonEnable(btnHandler, tmp);
            }

            //拖动监听
            go.GetComponent<UIDragScrollView>().scrollView = m_MemList_ScrollView;
            //添加节点
            UIUsefulTool.SetGridChild(go, getChild(MemListPopupGrid.transform, "Tab_" + info.LeagueRank + "/infoPanel/itemGrid"), true);
            arrayOfNum[info.LeagueRank - 1]++;
        }
        //更新界面
        string[] ranklist = null;
        if (m_Choiced_Leagueid == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            ranklist = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
        }
        else
        {
            ranklist = DataMgr.Instance.LeagueData.TempUserLeague.LeagueRackName;
        }

        Transform tranAreadyList = null;
        for (int i = 1; i < 6; i++)
        {
            tranAreadyList = getChild(MemListPopupGrid.transform, "Tab_" + i + "/Btn_Bg");
            this.getElement<UILabel>(tranAreadyList.parent, "lbl_rank").text = ranklist[i - 1];
            this.getElement<UILabel>(tranAreadyList.parent, "lbl_num").text = I18N.T("union_72") + arrayOfNum[i - 1] + "";
            tranAreadyList.GetComponent<UIToggle>().value = false;
        }
    }

    /// <summary>
    /// 转移资源
    /// </summary>
    /// <param name="mInfo"></param>
    void BtnEventLeagueTrans(LeagueMemberData mInfo)
    {
        // Stores the member for the later BtnEventOpenTransPanel call before the castles are
        // requested.
        curSelMemberInfo = mInfo;
        OpenTransPopup(mInfo);
    }

    /// <summary>
    /// 增援
    /// </summary>
    /// <param name="mInfo"></param>
    void BtnEventLeagueReinforce(LeagueMemberData mInfo)
    {
        curSelMemberInfo = mInfo;
        OpenAidPopup(mInfo);
    }

    /// <summary>
    /// 打开调动弹泡
    /// </summary>
    void OpenTransPopup(LeagueMemberData mInfo)
    {
        // Sets the popup title and text, disables the move button and requests the member's
        // castles with mode 2. SetTransPopup shows the popup once castle data is dispatched.
        this.getElement<UILabel>(MemCityPopup.transform, "temp_BG/PosName").text = string.Format("{0}{1}", I18N.T("union_124"), mInfo.Name);
        this.getElement<UILabel>(MemCityPopup.transform, "lbl_Content").text = I18N.T("union_125");
        SetButtonDisable(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_8"));
        NetMgr.Instance.UINetCastleMsg.ReqCastleInfo(mInfo.UserId, 2);
    }

    /// <summary>
    /// 打开增援弹泡
    /// </summary>
    void OpenAidPopup(LeagueMemberData mInfo)
    {
        // Same as OpenTransPopup, with the reinforcement texts and mode 3. SetAidPopup shows the
        // popup.
        this.getElement<UILabel>(MemCityPopup.transform, "temp_BG/PosName").text = string.Format("{0}{1}", I18N.T("union_126"), mInfo.Name);
        this.getElement<UILabel>(MemCityPopup.transform, "lbl_Content").text = I18N.T("union_127");
        SetButtonDisable(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_7"));
        NetMgr.Instance.UINetCastleMsg.ReqCastleInfo(mInfo.UserId, 3);
    }

    /// <summary>
    /// 设置选择城池界面
    /// </summary>
    /// <param name="e"></param>
    private void OnGetPlayerCastleInfo(CoreEvent<List<UserCastleInfo>> e)
    {
        if (e.Data != null)
        {
            // Keeps the castle list for the toggle handler and the move buttons. A null list keeps
            // the previous list, and nothing is shown.
            TempUserCasetle = e.Data;
            SetAidPopup();
        }
    }

    /// <summary>
    /// 更新资源面板
    /// </summary>
    /// <param name="e"></param>
    private void OnGetResPopInfo(CoreEvent<List<UserCastleInfo>> e)
    {
        if (e.Data != null)
        {
            TempUserCasetle = e.Data;
            SetTransPopup();
        }
    }


    /// <summary>
    /// 设置资源调动选择城池界面
    /// </summary>
    private void SetTransPopup()
    {
        Log.I("player", "{0} SetTransPopup", GetType().Name);

        UserCastleInfo info = null;
        //只有一个城池时，自动弹出操作选择框。
        if (TempUserCasetle.Count == 1)
        {
            // With exactly one castle, the choice is skipped and the transfer starts at once.
            curSelCityInfo = TempUserCasetle[0];
            BtnEventOpenTransPanel();
        }
        else
        {
            MemCityPopup.SetActive(true);

            // The first castle that is not Dead is pre-selected: its toggle is turned on and the
            // move button enabled. Dead castles get a disabled collider and a black icon. For
            // [Dead, Normal, Normal], City1 is selected. If every castle is Dead, or the list is
            // empty, the move button stays disabled.
            bool boolPanel = false;
            for (int i = 0; i < TempUserCasetle.Count; i++)
            {
                info = TempUserCasetle[i];
                this.getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityLv", i)).text = string.Format("Lv.{0}", info.Level);
                this.getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityName", i)).text = info.Name;
                UISprite labelFaceIcon = this.getElement<UISprite>(MemCityPopup.transform, string.Format("Citys/City{0}/spr_CityPic", i));
                info.SetCastleFace(labelFaceIcon);
                getChild(MemCityPopup.transform, string.Format("Citys/City{0}", i)).gameObject.SetActive(true);
                labelFaceIcon.parent.transform.GetComponent<BoxCollider>().enabled = true;

                if (boolPanel == false)
                {
                    if (info.State == CastleState.Dead)
                    {
                        labelFaceIcon.transform.parent.GetComponent<BoxCollider>().enabled = false;
                        labelFaceIcon.color = Color.black;
                    }
                    else
                    {
                        boolPanel = true;
                        this.getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", i)).value = true;
                        curSelCityInfo = info;
                        labelFaceIcon.parent.transform.GetComponent<BoxCollider>().enabled = true;
                        labelFaceIcon.color = Color.white;
                        SetButtonEnable(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
                    }
                }
                else if (info.State == CastleState.Dead)
                {
                    labelFaceIcon.transform.parent.GetComponent<BoxCollider>().enabled = false;
                    labelFaceIcon.color = Color.black;
                }
                else
                {
                    labelFaceIcon.parent.transform.GetComponent<BoxCollider>().enabled = true;
                    labelFaceIcon.color = Color.white;
                }
            }

            if (!boolPanel)
            {
                SetButtonDisable(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
            }
            else
            {
                SetButtonClickEvent(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"), BtnEventOpenTransPanel);
            }
        }
    }

    /// <summary>
    /// 设置派遣部队选择城池界面
    /// </summary>
    private void SetAidPopup()
    {
        Log.I("player", "{0} SetAidPopup", GetType().Name);

        UserCastleInfo info = null;

        //只有一个城池时，自动弹出操作选择框。
        if (TempUserCasetle.Count == 1)
        {
            curSelCityInfo = TempUserCasetle[0];
            BtnEventOpenAidPanel();
        }
        else
        {
            MemCityPopup.SetActive(true);

            bool boolPanel = false;
            // Reinforcement also requires embassy_State 1. A castle is selectable only with
            // embassy state 1 and not Dead. The first such castle is pre-selected, and the rest
            // follow the same enable-or-blacken rule.
            SetButtonDisable(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
            for (int i = 0; i < TempUserCasetle.Count; i++)
            {
                info = TempUserCasetle[i];
                this.getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityLv", i)).text = string.Format("Lv.{0}", info.Level);
                UISprite labelFaceIcon = this.getElement<UISprite>(MemCityPopup.transform, string.Format("Citys/City{0}/spr_CityPic", i));
                info.SetCastleFace(labelFaceIcon);
                this.getElement<UILabel>(MemCityPopup.transform, string.Format("Citys/City{0}/lbl_CityName", i)).text = info.Name;
                getChild(MemCityPopup.transform, string.Format("Citys/City{0}", i)).gameObject.SetActive(true);

                if (boolPanel == false)
                {
                    //状态确认
                    if (TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State != CastleState.Dead)
                    {
                        boolPanel = true;
                        this.getElement<UIToggle>(MemCityPopup.transform, string.Format("Citys/City{0}", i)).value = true;
                        SetButtonEnable(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
                        labelFaceIcon.parent.transform.GetComponent<BoxCollider>().enabled = true;
                        labelFaceIcon.color = Color.white;
                        curSelCityInfo = TempUserCasetle[i];
                    }
                    else
                    {
                        labelFaceIcon.transform.parent.GetComponent<BoxCollider>().enabled = false;
                        labelFaceIcon.color = Color.black;
                    }
                }
                else
                {
                    if (TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State != CastleState.Dead)
                    {
                        labelFaceIcon.parent.transform.GetComponent<BoxCollider>().enabled = true;
                        labelFaceIcon.color = Color.white;
                        Log.I("info", "UIAlliance-city{0}true", i);
                    }
                    else
                    {
                        labelFaceIcon.transform.parent.GetComponent<BoxCollider>().enabled = false;
                        labelFaceIcon.color = Color.black;
                    }
                }
            }

            if (boolPanel)
            {
                SetButtonClickEvent(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"), BtnEventOpenAidPanel);
            }
            else
            {
                SetButtonDisable(this.getElement<UIButton>(MemCityPopup.transform, "Btn_move"));
            }
        }
    }

    /// <summary>
    /// 关闭选择城池界面
    /// </summary>
    private void CloseTarnsPopup()
    {
        // Hides all three city slots before hiding the popup, so a later list with fewer castles
        // does not show old slots.
        Transform itemGrid = null;
        for (int i = 0; i < 3; i++)
        {
            itemGrid = getChild(MemCityPopup.transform, "Citys/City" + i);
            itemGrid.gameObject.SetActive(false);
        }
        MemCityPopup.SetActive(false);
    }

    /// <summary>
    /// 选中时展示不同的信息
    /// </summary>
    /// <param name="toggle"></param>
    private void CityToggleChangeEvent(UIToggle toggle)
    {
        // The slot index is parsed from the toggle name after its first four characters, so City2
        // gives 2. The position label uses the castle's kingdom and position. The distance is
        // measured from the current castle's land position to the chosen one.
        if (toggle.value && TempUserCasetle != null)
        {
            //通过命名获取对应城池的index
            int index = int.Parse(toggle.name.Substring(4));
            if (index <= TempUserCasetle.Count - 1)
            {
                curSelCityInfo = TempUserCasetle[index];
                this.getElement<UILabel>(MemCityPopup.transform, "Info/lbl_Pos").text = I18N.T("move_3") + UIUsefulTool.FormatKXYPos(curSelCityInfo.KingID, curSelCityInfo.Pos);

                UserCastleInfo knowInfo = DataMgr.CurCastleInfo;
                Vector3 pos1 = KindomSceneMgr.Instance.GetLandPositionByXY(knowInfo.Pos);
                Vector3 pos2 = KindomSceneMgr.Instance.GetLandPositionByXY(curSelCityInfo.Pos);
                this.getElement<UILabel>(MemCityPopup.transform, "Info/lbl_Gain").text = string.Format(I18N.T("world_info_11"), UIUsefulTool.GetKilometreBetweenPos(pos1, pos2));
            }
            else
            {
                Log.E("城池序号有误！ Index:{0}", index);
            }
        }
    }

    /// <summary>
    /// 打开转移界面
    /// </summary>
    void BtnEventOpenTransPanel()
    {
        // Needs a chosen city. It closes the popup and sends the trade pre-request with the
        // selected member's id and name, the city GUID, 0 and ResourceAlliance.
        if (curSelCityInfo != null)
        {
            MemCityPopup.SetActive(false);
            C2S.ProtoKingdomMgr.Send_Trade_Res_Pre_request(curSelMemberInfo.UserId, curSelCityInfo.GUID,
             curSelMemberInfo.Name, 0, ResourceType.ResourceAlliance);
        }
    }

    /// <summary>
    /// 打开增援界面
    /// </summary>
    void BtnEventOpenAidPanel()
    {
        // Needs a chosen city. It closes the popup and requests the aid-army check for that castle
        // GUID.
        if (curSelCityInfo != null)
        {
            MemCityPopup.SetActive(false);
            NetMgr.Instance.UINetCastleMsg.Check_Aid_Army_Request(curSelCityInfo.GUID);
        }
    }
    #endregion

    private void Show_Hide_Page(bool isShow)
    {
        if (isShow)
        {
            // Used in pairs: fillContent hides the page and Dispose shows it again.
            UIMgr.Instance.Show(EUIPage.UI_AllianceNew);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceNew);
        }
    }

    //显示玩家离线时间
    private void Show_Player_Leave_Time(UILabel label, int time, int loginTime)
    {
        // Offline time is shown only to members of the displayed league; otherwise the label is
        // empty. A time of 0, or a login time later than time, counts as online. Otherwise the gap
        // to server time decides. Non-leaders see only a generic offline text, while the leader
        // sees minutes, hours or days, capped at 30 days. For example, a gap of 7200 s gives 120
        // minutes, 2 hours and 0 days, so the hour text with 2.
        if (DataMgr.Instance.UserData.LeagueId != m_Choiced_Leagueid)
        {
            label.text = String.Empty;
            return;
        }

        if (time == 0 || loginTime - time > 0)
        {
            // The label uses NGUI colour markup, [RRGGBB]text[-], here with the online colour.
            label.text = string.Format("[{0}]({1})[-]", "008F01", I18N.T("union_operation_8"));
        }
        else
        {
            int difsec = (int)((long)DateTimeUtil.ServerTime - time);
            int difmin = difsec / 60;
            int difhour = difmin / 60;
            int difday = difhour / 24;
            string str = String.Empty;
            string col = string.Empty;
            if (difsec <= 0)
            {
                col = "008F01";
                str = I18N.T("union_operation_8");   //在线颜色
            }
            else if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeaderUserID != DataMgr.Instance.UserData.UserId)
            {
                col = "5b5955";
                str = I18N.T("union_operation_9");   //未在线颜色
            }
            else if (difday >= 30)
            {
                str = string.Format(I18N.T("union_operation_7"), 30);
                col = "5b5955";
            }
            else if (difday > 0)
            {
                str = string.Format(I18N.T("union_operation_7"), difday);
                col = "5b5955";
            }
            else if (difhour > 0)
            {
                str = string.Format(I18N.T("union_operation_6"), difhour);
                col = "5b5955";
            }
            else
            {
                str = string.Format(I18N.T("union_operation_5"), difmin);
                col = "5b5955";
            }
            label.text = string.Format("[{0}]({1})[-]", col, str);
        }
    }
}
