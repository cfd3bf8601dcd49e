/*
 * Runs an alliance diplomacy window with two tabs (friend leagues and enemy leagues) and a history
 * page of past wars. It loads its prefab asynchronously. Tab clicks and server replies, delivered
 * through EventMgr, drive the window. A list reply rebuilds the league rows. Each row's callbacks
 * open a popup, whose buttons send peace or friendship requests or answers. A check reply hides
 * the popup and re-requests a list. `_mState` records which of the two middle areas is showing,
 * and `Btn_ClosePanel` leaves the history page before it closes the window.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIAlliance_Hostile : UIBase
{
    private const int WordNumLimit = 80;

    /// <summary>
    /// 0 means the league list area `Mid` is showing; 1 means the war history area `Mid1` is
    /// showing (or is being requested). `Change_Page_State` flips it, and `Btn_ClosePanel` reads it
    /// to decide between going back and closing.
    /// </summary>
    private int _mState;
    private readonly int m_Info_State;

    private UILabel _mTitle;
    private Transform _mMid0;
    private UIGrid _mGrid;
    private List<Enemy_LeagueInfo> _listEnemyInfos = new List<Enemy_LeagueInfo>();
    private readonly List<Transform> _listEnemyItems = new List<Transform>();

    private Transform _mMid1;
    private UIGrid _mGrid1;
    private UIPanel _mPanel1;
    private Transform _mItem;

    private Transform _mBottomBg;
    private UIButton _mBtnDetail;
    /// <summary>
    /// True when the history list must be fetched again on the next detail click. Every league list
    /// reply sets it, and the first detail click after that clears it, so later clicks only switch
    /// pages and reuse the built rows.
    /// </summary>
    private bool _initPage = true;
    //弹出信息及其控件
    private int _curLeagueId;
    private Transform _mPopPanel;
    private UILabel _mLblTitle;
    private UILabel _mLblDes;
    private UILabel _mLblDes1;      //前方战斗界面下方状态说明
    private UIInput _mInput;
    private BoxCollider _mBoxInput;
    private UILabel _mLblLimit;
    private UILabel _mLblCancle;
    private UILabel _mLblSearch;

    private Enemy_LeagueInfo _curEnemyInfo;
    /// <summary>
    /// Last input text that fit within `WordNumLimit`. When an edit goes over the limit, the input
    /// is put back to this text.
    /// </summary>
    private string _mStringPre;
    private string _mStringNow;
    private int _mContenCount;

    private List<History_WarInfo> _listHistoryInfos = new List<History_WarInfo>();
    private readonly List<Transform> _listHistoryItems = new List<Transform>();

    //空白页显示
    private Transform _spacePanel;
    private UILabel _lblSpaceTxt;
    /// <summary>
    /// Localization key of the empty-page text for the current tab. It is restored when leaving the
    /// history page, and cleared once a list reply produces at least one row.
    /// </summary>
    private string _content = string.Empty;

    private UIToggle _toggle1;
    private UIToggle _toggle2;
    /// <summary>
    /// Tag of the selected tab, matching the tags given in `fillContent`: 1 is the friend list and
    /// 2 is the enemy list.
    /// </summary>
    private int _curTab = 1;

    public UIAlliance_Hostile()
    {
    }

    #region Ui框架
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_HostileUI");
    }

    protected override void addEventListener()
    {
        // Each handler registered here must be removed with the same event and delegate in
        // `removeEventListener`, or it would keep firing for a closed window.
        EventMgr.Instance.AddEventListener<List<History_WarInfo>>(CEvent.Union_Hostile_History_Respond, Init_Mid1_Panel);
        EventMgr.Instance.AddEventListener<int>(CEvent.Union_Hostile_CheckRespond, Update_State0_Request);
        EventMgr.Instance.AddEventListener<List<Enemy_LeagueInfo>>(CEvent.Union_Hostile_ResPonse, Update_State0_ResPonse);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<History_WarInfo>>(CEvent.Union_Hostile_History_Respond, Init_Mid1_Panel);
        EventMgr.Instance.RemoveEventListener<int>(CEvent.Union_Hostile_CheckRespond, Update_State0_Request);
        EventMgr.Instance.RemoveEventListener<List<Enemy_LeagueInfo>>(CEvent.Union_Hostile_ResPonse, Update_State0_ResPonse);
    }

    protected override void fillContent()
    {
        _mTitle = getElement<UILabel>("Top/TopBg/Label");
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);

        _mMid0 = getChild("Mid");
        _mGrid = getElement<UIGrid>("Mid/DragPanel/Panel/Grid");

        _toggle1 = getElement<UIToggle>(_mMid0.transform, "Top_Group/Btn_all/Btn_1");
        getElement<UILabel>(_toggle1.transform, "Lbl_add_up").text = I18N.T("union_friendship_5");
        getElement<UILabel>(_toggle1.transform, "Sprite/Lbl_add_up").text = I18N.T("union_friendship_5");

        _toggle2 = getElement<UIToggle>(_mMid0.transform, "Top_Group/Btn_all/Btn_2");
        getElement<UILabel>(_toggle2.transform, "Lbl_log").text = I18N.T("union_battle_2");
        getElement<UILabel>(_toggle2.transform, "Sprite2/Lbl_log").text = I18N.T("union_battle_2");

        // Each toggle is tagged with the value `ShowTab` switches on, so a new tab needs both a
        // tag here and a branch there.
        var togs = new UiTabControls();
        togs.OnTabPanelClicked += Tabs_OnTabPanelClicked;
        var b = togs.AddTab(_toggle1);
        b.SetTag(1);
        b = togs.AddTab(_toggle2);
        b.SetTag(2);

        _mMid1 = getChild("Mid1");
        _mPanel1 = getElement<UIPanel>("Mid1/DragPanel/Panel");
        _mGrid1 = getElement<UIGrid>(_mPanel1.transform, "Grid");
        getElement<UILabel>("Mid1/TIPS1/Label").text = I18N.T("union_battle_9");

        _mItem = getChild("Item");

        _mBottomBg = getChild("Mid/Bottom_Bg");
        _mBtnDetail = getElement<UIButton>(_mBottomBg.transform, "Btn_Detail");
        SetButtonClickEvent(_mBtnDetail, Btn_Open_Detail);
        getElement<UILabel>(_mBtnDetail.transform, "Label").text = I18N.T("union_battle_8");

        _mPopPanel = getChild("PopPanel");
        _mLblTitle = getElement<UILabel>(_mPopPanel, "temp_BG/PosName");
        _mLblDes1 = getElement<UILabel>(_mPopPanel, "Label_tips1");
        _mLblDes = getElement<UILabel>(_mPopPanel, "Label_tips");
        _mInput = getElement<UIInput>(_mPopPanel, "info_bg");
        // Registers the change handler only when the input widget exists. The popup code later
        // uses `_mInput` without checking it.
        if (_mInput)
        {
            _mInput.onChange.Add(new EventDelegate(InputChangeEvent));
        }
        _mBoxInput = getElement<BoxCollider>(_mPopPanel, "info_bg");
        _mLblCancle = getElement<UILabel>(_mPopPanel, "btnCancel/Label");
        _mLblSearch = getElement<UILabel>(_mPopPanel, "btnSearch/Label");
        _mLblLimit = getElement<UILabel>(_mPopPanel, "info_bg/Lbl_Count");


        _spacePanel = getChild("Prompt");
        _lblSpaceTxt = getElement<UILabel>(_spacePanel, "Lbl");

        SetButtonClickEvent(getElement<UIButton>(_mPopPanel, "btnSearch"), Btn_SendPeace);
        SetButtonClickEvent(getElement<UIButton>(_mPopPanel, "btnCancel"), Btn_Cancle);
        SetButtonClickEvent(getElement<UIButton>(_mPopPanel, "BlackBg"), Close_PopUp);

        // The popup starts hidden and is shown only by `Open_PopUp`.
        _mPopPanel.SetActive(false);
    }

    private void ShowTab()
    {
        // Shows the tab's empty-page text straight away, before the request goes out.
        // `Update_State0_ResPonse` hides it again only if the reply yields rows. Page 1 is
        // requested in both branches.
        if (_curTab == 1)
        {
            ShowSpacePage("union_battle_55");
            _content = "union_battle_55";
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_friend_List_Request(1);
        }
        else if (_curTab == 2)
        {
            ShowSpacePage("union_battle_56");
            _content = "union_battle_56";
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Enemy_List_Request(1);
        }
        else
        {
            global::Log.ETag("alliance", "TogChangeEvent unkown error");
        }
    }

    private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        // Switching tabs raises this event for the toggle that turns off as well as the one that
        // turns on. Reacting only to the one turning on sends a single request per switch.
        if (args.Toggle.value)
        {
            _curTab = args.Panel.GetTag<int>();
            ShowTab();
        }
    }

    private void ShowSpacePage(string key)
    {
        _spacePanel.SetActive(true);
        _lblSpaceTxt.text = I18N.T(key);
    }

    private void CloseSpacePage()
    {
        _spacePanel.SetActive(false);
    }

    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }
    #endregion

    
    #region 界面逻辑
    /// <summary>
    /// Builds the history rows from the server reply and switches to `Mid1`. Old rows are not
    /// cleared here; `Btn_Open_Detail` destroys them before it sends the request. Only rows whose
    /// `Init` succeeds are kept, and the empty page is hidden only if at least one row was kept.
    /// </summary>
    private void Init_Mid1_Panel(CoreEvent<List<History_WarInfo>> e)
    {
        _listHistoryInfos = e.Data;
        _mMid0.SetActive(false);
        _mMid1.SetActive(true);
        _mTitle.text = I18N.T("union_battle_8");
        int wxp = 0;
        for (int i = 0; i < _listHistoryInfos.Count; i++)
        {
            Transform val = UnityEngineExtends.InstantiateObj(_mItem);
            if (_listHistoryInfos[i].Init(val))
            {
                _listHistoryItems.Add(val);
                val.SetGridChild(_mGrid1.transform, true);
                wxp++;
            }
            else
            {
                // An item that failed to initialize is destroyed at once, so it never sits in the
                // grid while the grid repositions.
                val.DestroyImmediateObj();
            }
        }
        if (wxp > 0) { CloseSpacePage(); }
        _mGrid1.repositionNow = true;
    }

    /// <summary>
    /// Both row callbacks do the same thing. They record the league and open the popup, and the
    /// popup's buttons then act according to that league's state.
    /// </summary>
    private void Btn_CkeckPeace(int leagueId)
    {
        _curLeagueId = leagueId;
        Open_PopUp();
    }

    private void Btn_ForPeace(int leagueId)
    {
        _curLeagueId = leagueId;
        Open_PopUp();
    }

    private void Change_Page_State()
    {
        if (_mState == 0)
        {
            _mState = 1;
            _mTitle.text = I18N.T("union_battle_8");
            _mMid0.SetActive(false);
            _mMid1.SetActive(true);
        }
        else
        {
            _mState = 0;
            _mTitle.text = I18N.T("union_battle_1");
            _mMid0.SetActive(true);
            _mMid1.SetActive(false);
        }
    }

    //发送请求回调
    private void Update_State0_Request(CoreEvent<int> e)
    {
        _mPopPanel.SetActive(false);
        if (e.Data == 0)
        {
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_friend_List_Request(1);
        }
        else
        {
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Enemy_List_Request(1);
        }
    }

    //收到回应回调
    private void Update_State0_ResPonse(CoreEvent<List<Enemy_LeagueInfo>> e)
    {
        // The old rows are destroyed before new rows are built from the reply. Each row object is
        // named after its league id. Rows whose `Init` succeeds get the check and peace callbacks
        // and join the grid.
        _listEnemyInfos.Clear();

        for (int i = 0; i < _listEnemyItems.Count; i++)
        {
            if (_listEnemyItems[i] != null)
            {
                UnityEngineExtends.DestroyObj(_listEnemyItems[i]);
            }
        }
        _listEnemyItems.Clear();
        _listEnemyInfos = e.Data;
        int num = 0;
        _mMid1.SetActive(false);
        _mTitle.text = I18N.T("union_battle_1");
        for (int i = 0; i < _listEnemyInfos.Count; i++)
        {
            Enemy_LeagueInfo enemyinfo = _listEnemyInfos[i];
            Transform val = UnityEngineExtends.InstantiateObj(_mItem);
            val.name = enemyinfo.league_id.ToString();
            if (enemyinfo.Init(val))
            {
                enemyinfo.DoCheck = Btn_CkeckPeace;
                enemyinfo.DoPeace = Btn_ForPeace;
                _listEnemyItems.Add(val);
                val.SetGridChild(_mGrid.transform, true);
                num++;
            }
            else
            {
                val.DestroyImmediateObj();
            }
        }
        _mGrid.repositionNow = true;
        // A new league list means any cached history may be stale, so the next detail click
        // fetches it again.
        _initPage = true;
        if (num > 0)
        {
            CloseSpacePage();
            _content = string.Empty;
        }
    }

    //点击详情 
    private void Btn_Open_Detail()
    {
        // Example: after a list reply, the first click clears old history rows, shows the wait
        // text, requests history and sets `_mState` to 1. `Init_Mid1_Panel` then shows `Mid1`.
        // Once back on the list, a second click only calls `Change_Page_State`.
        if (_initPage)
        {
            _initPage = false;

            _listHistoryInfos.Clear();
            for (int i = 0; i < _listHistoryItems.Count; i++)
            {
                if (_listHistoryItems[i] != null)
                {
                    UnityEngineExtends.DestroyObj(_listHistoryItems[i]);
                }
            }
            _listHistoryItems.Clear();
            ShowSpacePage("union_battle_52");
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_History_War_List_Request();
            _mState = 1;
        }
        else
        {
            Change_Page_State();
        }
    }

    //关闭面板
    private void Btn_ClosePanel()
    {
        // On the history page, going back puts the current tab's empty-page text back if that tab
        // had no rows, or otherwise hides it, before it returns to the list.
        if (_mState == 0)
        {
            Close();
        }
        else
        {
            if(!string.IsNullOrEmpty(_content))
            {
                ShowSpacePage(_content);
            }
            else
            {
                CloseSpacePage();
            }
            Change_Page_State();
        }
    }
    #endregion

    #region 操作信息
    public override void Dispose()
    {
        base.Dispose();
        CloseSpacePage();
    }
    private void InputChangeEvent()
    {
        _mStringNow = _mInput.value;
        // Counts bytes in `Encoding.Default`, not characters, so one character may count as more
        // than one. Example: with 78 counted and an edit that reaches 82, the input goes back to
        // the previous text and the label keeps showing 78/80.
        _mContenCount = Encoding.Default.GetByteCount(_mStringNow);
        if (_mContenCount > WordNumLimit)
        {
            _mInput.value = _mStringPre;
            _mContenCount = WordNumLimit;
            return;
        }
        _mStringPre = _mStringNow;
        _mLblLimit.text = $"{_mContenCount}/{WordNumLimit}";
    }

    //点击求和
    private void Open_PopUp()
    {
        // Looks up the row whose league id matches the one clicked. If several match, the last one
        // wins. If none match, `_curEnemyInfo` keeps its earlier value.
        for (int i = 0; i < _listEnemyInfos.Count; i++) //查找当前请求的联盟
        {
            if (_listEnemyInfos[i].league_id == _curLeagueId)
            {
                _curEnemyInfo = _listEnemyInfos[i];
            }
        }

        switch (_curEnemyInfo.protocol_state)
        {
            case ENEMY_LEAGUE_STATE.NOT_SEND:
                _mLblTitle.text = I18N.T("union_battle_16");
                _mLblDes.text = string.Format(I18N.T("union_battle_17"), _curEnemyInfo.league_name);
                _mLblDes1.text = I18N.T("union_battle_19");
                // Only an unsent request lets the player type. The collider is enabled and the
                // input is filled with default text. In the other two states the collider is off
                // and the input shows the message received from the other league.
                _mBoxInput.enabled = true;

                string str = I18N.T("union_battle_31");
                _mInput.value = str;
                _mLblCancle.text = I18N.T("research_btn_2");
                _mLblSearch.text = I18N.T("mail_send");
                break;
            case ENEMY_LEAGUE_STATE.RECEIDED:
                _mLblTitle.text = I18N.T("union_battle_16");
                _mLblDes.text = string.Format(I18N.T("union_battle_18"), _curEnemyInfo.league_name);
                _mLblDes1.text = I18N.T("union_battle_19");
                _mBoxInput.enabled = false;
                _mInput.value = _curEnemyInfo.protocol_content;
                _mLblCancle.text = I18N.T("alliance_6");
                _mLblSearch.text = I18N.T("alliance_5");
                break;
            case ENEMY_LEAGUE_STATE.FRIEND:
                _mLblTitle.text = I18N.T("union_friendship_1");
                _mLblDes.text = string.Format(I18N.T("union_friendship_6"), _curEnemyInfo.league_name);
                _mLblDes1.text = I18N.T("union_friendship_3");
                _mBoxInput.enabled = false;
                _mInput.value = _curEnemyInfo.protocol_content;
                _mLblCancle.text = I18N.T("alliance_6");
                _mLblSearch.text = I18N.T("alliance_5");
                break;
        }
        _mPopPanel.SetActive(true);
    }

    //Btn_代表发送
    private void Btn_SendPeace()
    {
        // The popup stays open after a send or an answer, until the check reply reaches
        // `Update_State0_Request` and hides it. The peace answer uses 1 to accept and 2 to refuse,
        // while the friendship answer uses `ANSWERCODE` values.
        switch (_curEnemyInfo.protocol_state)
        {
            case ENEMY_LEAGUE_STATE.NOT_SEND:
                NetMgr.Instance.NetMsgAllianceCastle.League_Make_Peace_Request(_curLeagueId, _mInput.value);
                break;
            case ENEMY_LEAGUE_STATE.RECEIDED:
                NetMgr.Instance.NetMsgAllianceCastle.League_Peace_Answer_Request(_curLeagueId, 1);
                break;
            case ENEMY_LEAGUE_STATE.FRIEND:
                NetMgr.Instance.NetMsgAllianceCastle.League_Friendly_Answer_Request(_curLeagueId, ANSWERCODE.AGREE);
                break;
        }
    }

    //Btn_代表拒绝
    private void Btn_Cancle()
    {
        switch (_curEnemyInfo.protocol_state)
        {
            // With nothing sent yet, cancelling makes no request and only closes the popup. In the
            // other states, cancelling sends a refusal.
            case ENEMY_LEAGUE_STATE.NOT_SEND:
                _curEnemyInfo = null;
                _mPopPanel.SetActive(false);
                break;
            case ENEMY_LEAGUE_STATE.RECEIDED:
                NetMgr.Instance.NetMsgAllianceCastle.League_Peace_Answer_Request(_curLeagueId, 2);
                break;
            case ENEMY_LEAGUE_STATE.FRIEND:
                NetMgr.Instance.NetMsgAllianceCastle.League_Friendly_Answer_Request(_curLeagueId, ANSWERCODE.REFUSE);
                break;
        }
    }

    //关闭PopUp
    private void Close_PopUp()
    {
        _curEnemyInfo = null;
        _mPopPanel.SetActive(false);
    }
    #endregion

}
