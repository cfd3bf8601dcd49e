/*
 * Runs an alliance screen with three tabbed panels: one to create an alliance, one to join from a
 * list, and one for invitations. Open loads the layout asset, and fillContent then wires the
 * toggles, builds the create form, shows the join panel and sends the invite-list and random-list
 * requests. Replies are turned into UserLeague rows that ShowLeagueList clones from a template
 * into a grid. On the create form, name and tag edits are checked locally and then by the server,
 * whose replies set tick sprites that Creat_Request reads before sending. Flag effects are drawn
 * above their panel by raising their render queue once a reference sprite has a draw call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

public class UIAllianceNew : UIBase
{
    /// <summary>
    /// Lower bound for the name and the exact length of the tag. Creat_Request counts the name in
    /// UTF-8 bytes, so "ABC" passes and "AB" fails.
    /// </summary>
    const int m_name_Dlenght = 3;
    /// <summary>
    /// Upper bound on the name's UTF-8 byte count: eight characters from U+4E00–U+9FA5 take 3 bytes
    /// each, so 24 bytes pass, and a ninth makes 27 and fails.
    /// </summary>
    const int m_name_Ulenght = 24;

    UIInput Ipt_Name;             // 自定义联盟名输入框
    UIInput Ipt_Tag;               // 自定义联盟旗帜输入框
    /// <summary>
    /// Whether it is active, and which sprite it shows, is the name-check result that Creat_Request
    /// reads back.
    /// </summary>
    UISprite Tick_Name;           // 联盟名字是否可用的标志
    UISprite Tick_Tag;             //联盟是否可用标志

    Transform m_Create_Grid;       //创建联盟界面
    UIScrollBar m_Scroll_Bar;      //右侧进度条
    GameObject m_Tips;             // 向上滑动进度条的提示 

    /// <summary>
    /// Spr_Power sprite of the first list row; its draw call's render queue is the base
    /// Set_Fx_Render adds to.
    /// </summary>
    UISprite m_refer_Spr;
    LeagueFlag_Item m_flag_icon;
    /// <summary>
    /// 1-based index into m_flag_info; the arrow buttons keep it within 1..6.
    /// </summary>
    int m_league_icon_id = 1;
    /// <summary>
    /// Filled in Init_Creat_panel with default flags 1 to 6 from the table.
    /// </summary>
    LeagueFlagInfo[] m_flag_info = new LeagueFlagInfo[6];
    UIButton m_Btn_Left, m_Btn_Right;
    /// <summary>
    /// Flag items of the rows now shown; cleared before each list rebuild and walked by
    /// Set_Fx_Render.
    /// </summary>
    List<LeagueFlag_Item> m_flag_List = new List<LeagueFlag_Item>();

    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance wins.
    /// </summary>
    public static UIAllianceNew Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes is the callback that continues setup once the asset arrives.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "AllianceNewUI" });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);

        // Dispose dispatches the same event with the same value.
        CoreEvent<bool> coreEvent = new CoreEvent<bool>(ECoreEventType.EID_ChangButtomDepth, true);
        EventMgr.Instance.DispatchEvent<bool>(coreEvent);
    }

    protected override void addEventListener()
    {
        // Server replies to the name and tag repeat checks arrive through these events.
        // removeEventListener detaches each handler added here, so a new listener needs a matching
        // removal there.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_CheckCreatLeaName, UpdataCheckName);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_CheckCreatLeaTag, UpdateCheckTag);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_UserLeagueLanguaSel, OnUserLeagueLanguaSel);
        // Fired after a search; SelectLanguage rebuilds the join list from CommonMgr's search
        // results.
        EventSysteam.SearchInfo += SelectLanguage;
    }

    protected override void fillContent()
    {
        SetText("Top/BuildFin/lbl_Title", "player_info_4");

        _createPanel = getChild("Panels/CreatePanel");
        _joinPanel = getChild("Panels/JoinPanel");
        _invitePanel = getChild("Panels/InvitePanel");

        SetText("Create/Label", "alliance_1");
        SetText("Create/Btn_Create/Label", "alliance_1");

        SetText("Jion/Label", "alliance_2");
        SetText("Jion/Btn_Join/Label", "alliance_2");

        SetText("Invite/Label", "alliance_3");
        SetText("Invite/Btn_Invite/Label", "alliance_3");


        _toggleCreate = getElement<UIToggle>("Create");
        _toggleJoin = getElement<UIToggle>("Jion");
        _toggleInvite = getElement<UIToggle>("Invite");

        // The join panel is shown first, whatever the toggles show.
        ShowPanel(2);
        // Below level 6 the create toggle gets no change handler; an overlay button shows the
        // level dialog instead. The same threshold is checked again in CreatTogChangeEvent and
        // OnCreateLeague.
        if (DataMgr.Instance.UserData.Level < 6)
        {
            UIButton block1 = getChild("Btn_Block1").GetComponent<UIButton>();
            SetButtonClickEvent(block1, Onclick_Blcok);
            block1.gameObject.SetActive(true);
        }
        else
        {
            SetToggleValueChangeEvent(_toggleCreate, CreatTogChangeEvent, getChild("Create"));
        }
        SetToggleValueChangeEvent(_toggleJoin, JoinTogChangeEvent, getChild("Jion"));
        SetToggleValueChangeEvent(_toggleInvite, InviteTogChangeEvent, getChild("Invite"));

        SetButtonClickEvent(getElement<UIButton>("Top/BuildFin/Btn_Return"), OnReturn);
        SetButtonClickEvent(getElement<UIButton>("Panels/JoinPanel/Ipt_Search/Btn_Search"), OnSearchLeague);
        SetText("Panels/JoinPanel/Ipt_Search/Btn_Search/Label", "alliance_2_1");
        SetText("Panels/JoinPanel/Ipt_Search/Label", "union_info_1");
        _joinPanelGrid = getElement<UIGrid>("Panels/JoinPanel/ScrollView/Grid");
        _joinPanelScrollView = getElement<UIScrollView>("Panels/JoinPanel/ScrollView");
        _invitePanelGrid = getElement<UIGrid>("Panels/InvitePanel/ScrollView/Grid");
        _invitePanelScrollView = getElement<UIScrollView>("Panels/InvitePanel/ScrollView");

        // Builds the create form before the list requests go out.
        Init_Creat_panel();

        ShowGold(0);

        //Initialize lists.
        ReqInviteList();
        // Each request opens a request block that its reply handler closes. Only the random-list
        // request names a reply callback (RespRandLeagueList).
        ReqRandLeagueList(DataMgr.Instance.UserData.UserId);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_CheckCreatLeaName, UpdataCheckName);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_CheckCreatLeaTag, UpdateCheckTag);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_UserLeagueLanguaSel, OnUserLeagueLanguaSel);
        EventSysteam.SearchInfo -= SelectLanguage;
    }

    protected override void afterFillContent()
    {
        // Arriving from the main menu only resets the entry. Otherwise a player without a league
        // (id 0) who did not come from chat also gets the join popup. With a league, the entry is
        // left as it was.
        if (DataMgr.Instance.AllianceEntry == JoinAlliancePopEntry.MainMenu)
        {
            DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;
        }
        else
        {
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                if (DataMgr.Instance.AllianceEntry == JoinAlliancePopEntry.ChatSystem)
                {
                    DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;
                }
                else
                {
                    DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.Alliance;
                    UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);
                }
            }
        }
    }

    /// <summary>
    /// Drops the form references, dispatches the same event as onLoadRes, then runs base cleanup
    /// last.
    /// </summary>
    public override void Dispose()
    {
        Ipt_Name = null;
        Ipt_Tag = null;
        Tick_Name = null;
        Tick_Tag = null;
        m_flag_info = null;
        var coreEvent = new CoreEvent<bool>(ECoreEventType.EID_ChangButtomDepth, true);
        EventMgr.Instance.DispatchEvent<bool>(coreEvent);
        base.Dispose();
    }

    UIGrid _joinPanelGrid;
    UIScrollView _joinPanelScrollView;
    UIGrid _invitePanelGrid;
    UIScrollView _invitePanelScrollView;
    UIToggle _toggleJoin;
    UIToggle _toggleCreate;
    UIToggle _toggleInvite;
    Transform _createPanel;
    Transform _joinPanel;
    Transform _invitePanel;
    /// <summary>
    /// 1 shows create, 2 shows join, 3 shows invite; any other value changes nothing.
    /// </summary>
    private void ShowPanel(int panel)
    {
        switch (panel)
        {
            case 1:
                _createPanel.SetActive(true);
                _joinPanel.SetActive(false);
                _invitePanel.SetActive(false);
                break;

            case 2:
                _createPanel.SetActive(false);
                _joinPanel.SetActive(true);
                _invitePanel.SetActive(false);
                break;

            case 3:
                _createPanel.SetActive(false);
                _joinPanel.SetActive(false);
                _invitePanel.SetActive(true);
                break;
        }
    }

    public override void ClickReturnBack()
    {
        OnReturn();
    }

    void ShowGold(int gold)
    {
    }

    /// <summary>
    /// Tells the main bottom bar that button 2 was pressed, then closes this page.
    /// </summary>
    void OnReturn()
    {
        var coreData = new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 2);
        EventMgr.Instance.DispatchEvent(coreData);
		DataMgr.Instance.CloseSpacePage();
    }

    private void JoinTogChangeEvent(Transform go)
    {
        // Toggle handlers fire on both on and off; only the on case acts. It lays the rows out
        // again and moves the scroll view back to its start.
        if (_toggleJoin.value)
        {
            ShowPanel(2);
            _joinPanelGrid.Reposition();
            _joinPanelScrollView.ResetPosition();
        }
    }

    private void ReqInviteList()
    {
        UIMgr.Instance.OpenReqBlock();
        proto.new_message.c2s_league_invite_list_request request = new proto.new_message.c2s_league_invite_list_request();
        byte[] protoData = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_invite_list_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_league_invite_list_request, protoData);
    }

    private void ReqRandLeagueList(int userId)
    {
        UIMgr.Instance.OpenReqBlock();
        proto.new_message.c2s_league_random_leagueList_request request = new proto.new_message.c2s_league_random_leagueList_request();
        // The cast wraps a negative id to a large unsigned value rather than failing.
        request.user_id = (uint)userId;
        byte[] protoData = Serialize.GetProtocolBuffer<proto.new_message.c2s_league_random_leagueList_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_league_random_leagueList_request, protoData, RespRandLeagueList);
    }

    /// <summary>
    /// Public; nothing in this class passes it as a callback.
    /// </summary>
    public void RespInviteList(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var response = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_invite_list_response>(msg);
        ProcessLeagueInviteList(response);
    }

    private void RespRandLeagueList(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var response = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_random_leagueList_response>(msg);
        ProcessRandLeagueList(response);
    }

    private void ProcessRandLeagueList(proto.new_message.s2c_league_random_leagueList_response response)
    {
        // A nonzero error code only shows the server error dialog and leaves the shown rows as
        // they were.
        if (response.error_code == 0)
        {
            var items = response.league_data_list;
            List<SimLeagueInfo> leagues = new List<SimLeagueInfo>();
            for (int i = 0; i < items.Count; ++i)
            {
                SimLeagueInfo leagueInfo = new SimLeagueInfo();
                leagueInfo.Parse(items[i]);
                leagues.Add(leagueInfo);
            }
            // The parsed leagues are stored before the rows are built. An empty list reaches
            // UpdataLeagueNewbieJoin, which returns without clearing the old rows.
            DataMgr.Instance.LeagueData.UpdateOtherLeagueList(leagues);
            UpdataLeagueNewbieJoin(_joinPanelGrid, _joinPanelScrollView, getChild("JoinItem"), leagues, AllianceNewListType.Join);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    private void ProcessLeagueInviteList(proto.new_message.s2c_league_invite_list_response response)
    {
        // The grid is cleared first and error_code is not checked, so an empty reply leaves the
        // invite panel empty.
        UnityEngineExtends.RemoveAllChildImmediate(_invitePanelGrid.transform);
        var items = response.league_list;
        if (items.Count > 0)
        {
            List<SimLeagueInfo> leagues = new List<SimLeagueInfo>();
            for (int i = 0; i < items.Count; ++i)
            {
                SimLeagueInfo leagueInfo = new SimLeagueInfo();
                leagueInfo.Parse(items[i]);
                leagues.Add(leagueInfo);
            }

            DataMgr.Instance.LeagueData.UpdateOtherLeagueList(leagues);
            UpdataLeagueNewbieJoin(_invitePanelGrid, _invitePanelScrollView,getChild("Panels/InvitePanel/Item"), leagues, AllianceNewListType.Invite);
            // Selecting the invite tab is queued through GameMgr. Setting the value fires
            // InviteTogChangeEvent, which shows panel 3.
            GameMgr.Instance.Enqueue(() => { _toggleInvite.value = true; }, 0);
        }
        else
        {
            // With no invitations, the stored list is replaced by an empty one.
            DataMgr.Instance.LeagueData.UpdateOtherLeagueList(new List<SimLeagueInfo>());
        }
    }

    private void CreatTogChangeEvent(Transform go)
    {
        if (_toggleCreate.value)
        {
            // A player below level 6 gets the dialog, and the panel stays as it was.
            if (DataMgr.Instance.UserData.Level < 6)
            {
                UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("magic_btn_4"), I18N.T("union_1"));
                return;
            }
            ShowPanel(1);
			// Only on the first showing is the flag preview's render-queue setup scheduled, 0.3 s
			// later.
			if (isInit) {
                Invoke("Set_Flag_FAX_RendQ",0.3f);
            }
        }
    }
	
	private bool isInit=true;
	/// <summary>
	/// Invoke finds this method by its string name, so renaming it breaks the scheduling. It
	/// retries every 0.3 s until the preview logo has a draw call. It then puts the flag effect one
	/// queue above the logo and clears isInit so the setup does not repeat.
	/// </summary>
	private void Set_Flag_FAX_RendQ() {
		UISprite fr_spr = getElement<UISprite>(m_Create_Grid, "SelectFlag/Flag/FlagItem/logo");
		if (fr_spr != null && fr_spr.drawCall != null) {
            m_flag_icon.Set_Fax_RendQ(fr_spr.drawCall.renderQueue+1);
            isInit = false;
        } else {
           Invoke("Set_Flag_FAX_RendQ",0.3f);
        }
    }

    private void Onclick_Blcok()
    {
        UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("magic_btn_4"), I18N.T("union_1"));
    }

    private void InviteTogChangeEvent(Transform go)
    {
        if (_toggleInvite.value)
        {
            ShowPanel(3);
        }
    }
    
    /// <summary>
    /// Uses RemoveAllChild, unlike the Immediate variant used when rebuilding the grids.
    /// </summary>
    void ClearJoinPanel()
    {
        var joinGrid = getElement<UIGrid>("Panels/JoinPanel/ScrollView/Grid");
        UnityEngineExtends.RemoveAllChild(joinGrid.transform);
    }

    /// <summary>
    /// m_Create_Grid must be found first; every later lookup in the form is made relative to it.
    /// </summary>
    void Init_Creat_panel()
    {
        m_Create_Grid = getChild("Panels/CreatePanel/DragScrollView/Grid");
        m_Tips = getChild("Panels/CreatePanel/Tips").gameObject;
        m_Scroll_Bar = getChild("Panels/CreatePanel/Bar").GetComponent<UIScrollBar>();
        // OnBarChange hides the scroll hint once the bar is near its end.
        m_Scroll_Bar.onChange.Add(new EventDelegate(OnBarChange));

        #region Input
        Ipt_Name = getElement<UIInput>(m_Create_Grid, "Ipt_Name");
        Tick_Name = getElement<UISprite>(Ipt_Name.transform, "spr_Comfirm");
        SetText(Ipt_Name.transform, "Label");
        SetText(Ipt_Name.transform, "lbl_Title", "alliance_1_1");
        // The tip is formatted with 3 and m_name_Ulenght, the same bounds that Creat_Request
        // enforces.
        SetText(Ipt_Name.transform, "lbl_Tip", "alliance_1_2", 3, m_name_Ulenght);
        // Every edit runs CheckRepeat_Name, so each keystroke that passes the local checks sends a
        // server check.
        Ipt_Name.onChange.Add(new EventDelegate(CheckRepeat_Name));

        Ipt_Tag = getElement<UIInput>(m_Create_Grid, "Ipt_Flag");
        Tick_Tag = getElement<UISprite>(Ipt_Tag.transform, "spr_Comfirm");

        SetText(Ipt_Tag.transform, "Label");
        SetText(Ipt_Tag.transform, "lbl_Title", "alliance_1_3");
        SetText(Ipt_Tag.transform, "lbl_Tip", "alliance_1_4", 3);
        Ipt_Tag.onChange.Add(new EventDelegate(CheckRepeat_Tag));
        #endregion

        #region Icon
        SetText(m_Create_Grid, "SelectFlag/lbl_Title", "alliance_1_5");
        #endregion

        #region Lang
        Transform selectLanguage = m_Create_Grid.FindChild("SelectLang");
        languageLable = getElement<UILabel>(selectLanguage, "btn_Lang/Label");
        languageFlg = getElement<UIButton>(selectLanguage, "btn_Lang");
        SetText(selectLanguage, "lbl_Title", "alliance_1_6");
        SetText(selectLanguage, "btn_Lang/Label", "alliance_1_7");
        SetText(selectLanguage, "lbl_Tip", "alliance_1_8");
        SetButtonClickEvent(getElement<UIButton>(selectLanguage, "btn_Lang"), SelectLanguageEx);
        #endregion

        UIButton BtnOk = getElement<UIButton>(m_Create_Grid, "btn_OK");
        SetText(BtnOk.transform, "Label", "alliance_4");
        SetButtonClickEvent(BtnOk, OnCreateLeague);

        // The flag preview component is added at runtime, so this method must run only once per
        // loaded layout.
        m_flag_icon = m_Create_Grid.FindChild("SelectFlag/Flag/FlagItem").gameObject.AddComponent<LeagueFlag_Item>();

        // Index i holds default flag i+1, matching m_league_icon_id - 1 in the arrow handlers.
        for (int i = 0; i < m_flag_info.Length; i++)
        {
            m_flag_info[i] = FGetTableValue.Get_Union_Flag_Default(i + 1);
        }

        // Starts on the first flag, which matches m_league_icon_id's initial value of 1.
        m_flag_icon.InitFields(m_flag_info[0], 4500);
        m_flag_icon.Set_Fax_SortOrder(2);
        m_Btn_Left = getElement<UIButton>(m_Create_Grid, "SelectFlag/btn_Left");
        m_Btn_Right = getElement<UIButton>(m_Create_Grid, "SelectFlag/btn_Right");
        SetButtonClickEvent(m_Btn_Left, Btn_Flag_Left);
        SetButtonClickEvent(m_Btn_Right, Btn_Flag_Right);
    }
 
    /// <summary>
    /// Always clears the grid first, so an empty or null list leaves it empty. For each league it
    /// clones the template, names the clone after the LeagueID and lets UserLeague.Init fill it. If
    /// a clone fails, the loop stops and the rows already made are still laid out.
    /// </summary>
    void ShowLeagueList(UIGrid grid, UIScrollView view, Transform prefab, List<UserLeague> leagues, AllianceNewListType type)
    {
        if (grid)
        {
            grid.transform.RemoveAllChildImmediate();
        }

        if (leagues == null || leagues.Count == 0)
        {
            return;
        }

        for (int i = 0, m = leagues.Count; i < m; ++i)
        {
            Transform item = prefab.InstantiateObj();
            if (item == null)
            {
                Log.ETag("league", "ShowLeagueList item ins fail");
                break;
            }
            item.name = leagues[i].LeagueID.ToString();
            leagues[i].Init(item, type);

            // Only the first row's sprite becomes the reference, because callers reset m_refer_Spr
            // to null before each rebuild.
            if (m_refer_Spr == null)
                m_refer_Spr = getElement<UISprite>(item, "spr_Power");
            // Collected so that Set_Fx_Render can lift every row's flag effect once the reference
            // draw call exists.
            m_flag_List.Add(getChild(item, "LeagueFlag/FlagItem").gameObject.GetComponent<LeagueFlag_Item>());
			
            UIUsefulTool.SetGridChild(item, grid.transform, true);
        }
      
        // The coroutine waits for draw calls that only appear after rendering, so it starts here
        // rather than setting queues at once.
        StartCoroutine(Set_Fx_Render());
        
        grid.Reposition();
        view.ResetPosition();
    }
  
    void SelectLanguageEx()
    {
        UIMgr.Instance.OpenWithInt(EUIPage.UI_Alliance_Language, 2);
    }

    /// <summary>
    /// Shows search results in the join list, at most 10 of them: 14 results give rows for the
    /// first 10. No results logs an error and closes the page.
    /// </summary>
    void SelectLanguage()
    {
        List<proto.new_message.SearchLeagueInfo> leagueInfo = CommonMgr.Instance.SearchLeagueInfoGroup;
        if (leagueInfo == null || leagueInfo.Count <= 0)
        {
            Log.ETag("alliance", "leagueInfo is null");
            DataMgr.Instance.CloseSpacePage();
            return;
        }
        int count = leagueInfo.Count <= 10 ? leagueInfo.Count : 10;
        m_flag_List.Clear();
        m_refer_Spr = null;
        List<UserLeague> items = new List<UserLeague>();
        for (int i = 0; i < count; i++)
        {
            UserLeague userLeague = new UserLeague();
            userLeague.Parse(leagueInfo[i]);
            items.Add(userLeague);
        }
        ShowLeagueList(_joinPanelGrid, _joinPanelScrollView, getChild("JoinItem"), items, AllianceNewListType.Join);
    }
    
    /// <summary>
    /// Reads the text the input labels display, not Ipt_Name.value or Ipt_Tag.value.
    /// </summary>
    void OnCreateLeague()
    {
        if (DataMgr.Instance.UserData.Level < 6)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("magic_btn_4"), I18N.T("union_1"));
            return;
        }
        string league_name = getElement<UILabel>(m_Create_Grid, "Ipt_Name/Label").text;
        string league_flag = getElement<UILabel>(m_Create_Grid, "Ipt_Flag/Label").text;

        // _lanId stays 1 until a language is picked, and the icon id is whatever the arrows last
        // set.
        Creat_Request(league_name, league_flag, m_league_icon_id, _lanId);
    }

    int _lanId = 1;
    UILabel languageLable;
    UIButton languageFlg;
    /// <summary>
    /// The chosen id is stored even when the config has no key name for it. Only the label and
    /// sprite updates depend on that lookup.
    /// </summary>
    void OnUserLeagueLanguaSel(CoreEvent<int> arg)
    {
        Log.I("alliance", "curSelLan {0}", arg.Data);
        _lanId = arg.Data;
        string languageKey = ConfigMgr.Instance.getValue(_lanId, "key_name", "language");
        if (!string.IsNullOrEmpty(languageKey))
        {
            if (languageLable)
                languageLable.text = I18N.T(languageKey);
            if (languageFlg)
                languageFlg.normalSprite = ConfigMgr.Instance.getValue(_lanId, "icon", "language");
        }
    }

    /// <summary>
    /// Checks run in this order: user data, empty name or tag, tick state, name byte length, tag
    /// pattern; the request is sent only if all pass.
    /// </summary>
    void Creat_Request(string league_name, string league_flag, int league_icon_id, int Language)
    {
        if (DataMgr.Instance.UserData == null)
        {
            Log.E("{0}", DataMgr.Instance.UserData == null);
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("magic_btn_4"), I18N.T("prompt_info_67"));
            return;
        }

        if (string.IsNullOrEmpty(league_name) || string.IsNullOrEmpty(league_flag))
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("magic_btn_4"), I18N.T("union_info_2"));
            return;
        }

        // A field counts as valid only if its tick is visible and does not show the No icon. So a
        // name or tag that was never edited, or whose server reply has not come, makes the method
        // return with no message.
        bool name_isok = Tick_Name.gameObject.activeSelf && Tick_Name.spriteName != ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
        bool tag_isok = Tick_Tag.gameObject.activeSelf && Tick_Tag.spriteName != ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");

        if (!name_isok || !tag_isok)
            return;

        if (System.Text.Encoding.UTF8.GetByteCount(league_name) < m_name_Dlenght || System.Text.Encoding.UTF8.GetByteCount(league_name) > m_name_Ulenght)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("magic_btn_4"), string.Format(I18N.T("alliance_1_2"), m_name_Dlenght, m_name_Ulenght));
            return;
        }
        // The pattern is not anchored: it passes if any 3 consecutive characters lie outside
        // U+4E00–U+9FA5. "ABCD" passes; "AB中C" fails, since no window of three avoids 中.
        if (!System.Text.RegularExpressions.Regex.IsMatch(league_flag, @"[^\u4e00-\u9fa5]{" + m_name_Dlenght + "}"))
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("world_info_9"), I18N.T("magic_btn_4"), string.Format(I18N.T("alliance_1_4"), m_name_Dlenght));
            return;
        }

        NetMgr.Instance.UINetAlliaceMsg.Send_RequestCreateLeague(league_name, league_flag,league_icon_id,Language);
    }

    /// <summary>
    /// From 2 it steps to 1, hides the left arrow, keeps the right arrow shown and previews
    /// m_flag_info[0]. At 1 it stays at 1.
    /// </summary>
    void Btn_Flag_Left()
    {
        if (m_league_icon_id >= 2)
            m_league_icon_id--;

        if (m_league_icon_id == 1)
            m_Btn_Left.gameObject.SetActive(false);

        if (!m_Btn_Right.gameObject.activeSelf)
            m_Btn_Right.gameObject.SetActive(true);

        m_flag_icon.Update_Flag_All(m_flag_info[m_league_icon_id - 1]);
    }

    /// <summary>
    /// From 5 it steps to 6, hides the right arrow and previews m_flag_info[5]. At 6 the index
    /// stays put.
    /// </summary>
    void Btn_Flag_Right()
    {
        if (m_league_icon_id <= 5)
            m_league_icon_id++;

        if (m_league_icon_id == 6)
            m_Btn_Right.gameObject.SetActive(false);

        if (!m_Btn_Left.gameObject.activeSelf)
            m_Btn_Left.gameObject.SetActive(true);

        m_flag_icon.Update_Flag_All(m_flag_info[m_league_icon_id - 1]);
    }

    void CheckRepeat_Name()
    {
        // Keeps the caret at the end of the text after each change.
        Ipt_Name.cursorPosition = Ipt_Name.value.Length;
        // A failed length check or a masked sensitive word sets the No icon at once. Otherwise
        // check type 1 goes to the server, and UpdataCheckName shows the result.
        if (!UnityEngineExtends.Check_StrName(m_name_Dlenght, m_name_Ulenght, Ipt_Name.value))
        {
            Tick_Name.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
            Tick_Name.gameObject.SetActive(true);
        }
        else
        {
            if (UIUsefulTool.FilterSensitiveWord(Ipt_Name.value).Contains("*"))
            {
                Tick_Name.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
                Tick_Name.gameObject.SetActive(true);
            }
            else
                NetMgr.Instance.UINetCastleMsg.Send_Check_RepeatName_Request(1, Ipt_Name.value);
        }
    }

    void CheckRepeat_Tag()
    {
        Ipt_Tag.cursorPosition = Ipt_Tag.value.Length;
        // The same value is both bounds, so the tag must have exactly that length; check type 2
        // covers the tag.
        if (!UnityEngineExtends.Check_Str(m_name_Dlenght, m_name_Dlenght, Ipt_Tag.value))
        {
            Tick_Tag.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
            Tick_Tag.gameObject.SetActive(true);
        }
        else
        {
            if (UIUsefulTool.FilterSensitiveWord(Ipt_Tag.value).Contains("*"))
            {
                Tick_Tag.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
                Tick_Tag.gameObject.SetActive(true);
            }
            else
                NetMgr.Instance.UINetCastleMsg.Send_Check_RepeatName_Request(2, Ipt_Tag.value);
        }
    }

    /// <summary>
    /// The tick is always shown: Data false gets the Yes icon and true gets the No icon.
    /// </summary>
    void UpdataCheckName(CoreEvent<bool> e)
    {
        Tick_Name.gameObject.SetActive(true);
        if (!e.Data)
            Tick_Name.spriteName = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon");
        else
            Tick_Name.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
    }

    void UpdateCheckTag(CoreEvent<bool> e)
    {
        Tick_Tag.gameObject.SetActive(true);
        if (!e.Data)
            Tick_Tag.spriteName = ConfigMgr.Instance.getValue("YesIcon", "name", "appkeyicon");
        else
            Tick_Tag.spriteName = ConfigMgr.Instance.getValue("NoIcon", "name", "appkeyicon");
    }

    #region alliance join

    /// <summary>
    /// An empty list returns before anything is cleared, so earlier rows stay. Otherwise the flag
    /// list and reference sprite are reset and each SimLeagueInfo is passed on as a UserLeague.
    /// </summary>
    void UpdataLeagueNewbieJoin(UIGrid grid, UIScrollView view, Transform prefab, List<SimLeagueInfo> leagueList, AllianceNewListType type)
    {
        if (leagueList == null || leagueList.Count <= 0)
        {
            return;
        }

        m_flag_List.Clear();
        m_refer_Spr = null;
        List<UserLeague> items = new List<UserLeague>();
        for (int i = 0; i < leagueList.Count; i++)
            items.Add(leagueList[i]);        

        ShowLeagueList(grid, view, prefab, items, type);
    }
    
    /// <summary>
    /// Cuts the name to 12 with "..." appended. The language line must hold "key_name" and "icon";
    /// the dictionary indexer throws if either is missing. The language icon goes on the spr_Power
    /// sprite.
    /// </summary>
    void InitLeagueItem(Transform tr, UserLeague league)
    {
        string str = UnityEngineExtends.GetStr(league.LeagueName, 12, "...");

        SetText(tr, "lbl_Name", "[{0}]{1}", league.LeagueTag, str);
        SetText(tr, "lbl_LeaderName", "alliance_11", league.LeaderName);
        SetText(tr, "lbl_Count", "{0} / {1}", league.LeagueMebCount, league.MaxMemeber);
        Dictionary<string, string> langDic = ConfigMgr.Instance.getLine(league.LeagueLanguage, "language");
        SetText(tr, "lbl_Lang", langDic["key_name"]);
        SetText(tr, "lbl_Power", league.LeaguePower.ToPermil());

        if (m_refer_Spr == null)
            m_refer_Spr = getElement<UISprite>(tr, "spr_Power");
        UISprite language = getElement<UISprite>(tr, "spr_Power");
        if (language)
        {
            language.spriteName = langDic["icon"];
        }
        getChild(tr, "LeagueFlag/FlagItem").gameObject.AddComponent<LeagueFlag_Item>().InitFields(league.LeagueFlag, 2000);
    }

    void OnRefreshJoinLeaguePanel()
    {
    }

    /// <summary>
    /// A query shorter than 3 characters only shows a notice. Otherwise search type 2 is requested,
    /// and the results are handled elsewhere.
    /// </summary>
    void OnSearchLeague()
    {
        string str = this.getElement<UILabel>("Panels/JoinPanel/Ipt_Search/Label").text;
        if (str.Length < 3)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("lookup_2"));
            return;
        }
        CommonMgr.Instance.ReqSerachPlayerAndLeague(2, str, 0, false);
    }

    #endregion

    void OnBarChange()
    {
        // Above 0.97 the bar is treated as at the end and the hint is hidden.
        if (m_Scroll_Bar.value > 0.97f)
            m_Tips.SetActive(false);
        else
            m_Tips.SetActive(true);
    }

    /// <summary>
    /// Yields once per frame until the reference sprite has a draw call. List flags then go two
    /// queues above it, one higher than the create-panel preview. If no row supplied a reference
    /// sprite, it keeps yielding.
    /// </summary>
    IEnumerator Set_Fx_Render()
    {
        while (m_refer_Spr == null || m_refer_Spr.drawCall == null)
        {
            yield return null;
        }
        int render = m_refer_Spr.drawCall.renderQueue+2;
        for (int i = 0; i < m_flag_List.Count; i++)
        {
            m_flag_List[i].Set_Fax_RendQ(render);
        }
    }
}
