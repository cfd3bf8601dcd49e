/*
 * Shows the alliance help list under two tabs, tag 1 and tag 2, each with its own row template and
 * reward-bar text. fillContent hides the alliance main page, binds widgets and tabs, and reads the
 * starting tab from the open argument. Switching a tab on clears the grid and sends a help-list
 * request with 0 or 1; the reply comes back as the ALLIANCE_HELP_ITEM event and is built into
 * rows. Single or bulk help sends a request, then drops the rows locally and refreshes the Help
 * All button. _curOperType is the shared state that picks the branch in most methods, and Dispose
 * shows the hidden page again.
 */
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using DG.Tweening;

public class UIAllianceHelp : UIBase
{
    private UIButton _btnClose;
    private UIToggle _togAllHelp;
    private UILabel _togAllLabel;
    private UIToggle _togMagHelp;
    private UILabel _togMagLabel;
    private UISlider _rewardBar;
    private UILabel _rewardNum;
    private UIGrid _alliItemGrid;
    private Transform _aHelpItem;
    private Transform _aMagicItem;
    private UIButton _btnHelpAll;
    private GameObject _mTimeHelpSpr;
    private UILabel _mTimeHelpNum;
    private GameObject _mCardHelpSpr;
    private UILabel _mCardHelpNum;
    /// <summary>
    /// Current tab: 1 or 2. Any other value leaves the reward text alone and builds no rows.
    /// </summary>
    private int _curOperType;

    /// <summary>
    /// Reused buffer of help ids passed to the give-help request. It is cleared before each send.
    /// </summary>
    private List<ulong> _curSelectItem = new List<ulong>();
    /// <summary>
    /// One entry per row now in the grid, each holding its row object. Rows are added and removed
    /// here and in the grid together, so the two stay in step.
    /// </summary>
    private List<HelpItemInfo> _helpItemList = new List<HelpItemInfo>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "AllianceHelpUI");
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<List<AllianceHelpInfo>>(EventConst.ALLIANCE_HELP_ITEM, OnSetHelpItem);
        EventMgr.Instance.AddEventListener<ulong>(EventConst.ALLIANCE_UPDATE_HELP_BAR, OnUpdateHelpItem);
        // A plain delegate subscription rather than an EventMgr listener. It needs the matching
        // removal in removeEventListener, or SetRewardBar would still run after the page closes.
        EventSysteam.AllianceHelpMsg += SetRewardBar;
        EventMgr.Instance.AddEventListener<int>(EventConst.UI_UPDATE_NUM,Update_Num);
        EventMgr.Instance.AddEventListener<ulong>(EventConst.ALLIANCE_UPDATE_SINGLE_HELP, BtnEventSendSingleHelp);
    }

    protected override void fillContent()
    {
        // Hides the alliance main page and offsets the main menu while this page is open. Dispose
        // undoes this by passing true.
        Show_Hide_Page(false);
        InitFields();
        // Must be set before SetRewardBar and InitItemPanel, since both branch on it.
        _curOperType = GetArgData<int>();
        SetRewardBar();
        // Only selects the starting toggle. The list request itself is sent only from the two tab
        // handlers.
        InitItemPanel();
    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<AllianceHelpInfo>>(EventConst.ALLIANCE_HELP_ITEM, OnSetHelpItem);
        EventMgr.Instance.RemoveEventListener<ulong>(EventConst.ALLIANCE_UPDATE_HELP_BAR, OnUpdateHelpItem);
        EventSysteam.AllianceHelpMsg -= SetRewardBar;
        EventMgr.Instance.RemoveEventListener<int>(EventConst.UI_UPDATE_NUM, Update_Num);
        EventMgr.Instance.RemoveEventListener<ulong>(EventConst.ALLIANCE_UPDATE_SINGLE_HELP, BtnEventSendSingleHelp);
    }
    public override void Dispose()
    {
        Show_Hide_Page(true);
        _btnClose = null;
        _togAllHelp = null;
        _togMagHelp = null;
        _alliItemGrid = null;
        _aHelpItem = null;
        _btnHelpAll = null;
        _helpItemList.Clear();
        _helpItemList = null;
        _curSelectItem.Clear();
        _curSelectItem = null;
        _aMagicItem = null;
        _mTimeHelpSpr = null;
        _mTimeHelpNum = null;
        _mCardHelpSpr = null;
        _mCardHelpNum = null;
        base.Dispose();
    }

    private void InitFields()
    {
        _btnClose = getElement<UIButton>("Title/btn_Close");
        _togAllHelp = getElement<UIToggle>("Toggle/btn_Bar");
        _togMagHelp = getElement<UIToggle>("Toggle/btn_Magic");
        _alliItemGrid = getElement<UIGrid>("Mid/ScrollView/Grid");
        _aHelpItem = getChild("AlliNumberItem");
        _aMagicItem = getChild("MagicHelpItem");
        _btnHelpAll = getElement<UIButton>("Bottom/Btn_HelpAll");

        _togAllLabel = getElement<UILabel>("Toggle/btn_Bar/highLight/Label");
        _togMagLabel = getElement<UILabel>("Toggle/btn_Magic/highLight/Label");

        getElement<UILabel>("Title/lbl_Title").text = I18N.T("union_help_7");
        SetButtonClickEvent(_btnClose, BtnEventClose);
        SetButtonClickEvent(_btnHelpAll, BtnEventSendAllHelp);
        // The tab control starts empty. Tags 1 and 2 are the values Tabs_OnTabPanelClicked
        // switches on.
        UiTabControls tabControls = new UiTabControls(new UIToggle[0]);
        tabControls.OnTabPanelClicked += Tabs_OnTabPanelClicked;
        tabControls.AddTab(_togAllHelp).SetTag(1);
        tabControls.AddTab(_togMagHelp).SetTag(2);
        (_togAllHelp.transform.Find("Label")).GetComponent<UILabel>().text = I18N.T("union_help_10");
        (_togMagHelp.transform.Find("Label")).GetComponent<UILabel>().text = I18N.T("union_help_11");
        (_btnHelpAll.transform.Find("Label")).GetComponent<UILabel>().text = I18N.T("union_help_13");
        _rewardBar = getElement<UISlider>("Top/TotalBar");
        _rewardNum = getElement<UILabel>(_rewardBar.transform, "lbl_Num");
        getElement<UILabel>(_aHelpItem.transform, "Btn_Help/Label").text = I18N.T("24");
        getElement<UILabel>(_aMagicItem.transform, "Btn_Help/Label").text = I18N.T("union_help_15");

        _mTimeHelpSpr = _togAllHelp.transform.FindChild("sprNum").gameObject;
        _mTimeHelpNum = getElement<UILabel>(_mTimeHelpSpr.transform, "lbl_Num");

        _mCardHelpSpr = _togMagHelp.transform.FindChild("sprNum").gameObject;
        _mCardHelpNum = getElement<UILabel>(_mCardHelpSpr.transform, "lbl_Num");
        Update_Time_Help_Num();
        Update_Card_Help_Num();
    }

    /// <summary>
    /// Acts only on a toggle that has just turned on, so the tab being left does nothing. Any tag
    /// other than 1 or 2 is only logged.
    /// </summary>
    private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        if (!args.Toggle.value)
        {
            return;
        }

        switch (args.Panel.GetTag<int>())
        {
            case 1:
                AllHelpToggleEvent(args.Toggle);
                break;
            case 2:
                MagHelpToggleEvent(args.Toggle);
                break;
            default:
                Log.ETag("help", "unkwown tag {0}", args.Panel.GetTag<int>());
                break;
        }
    }

    private void BtnEventClose()
    {
        Close();
    }

    private void AllHelpToggleEvent(UIToggle tog)
    {
        if (tog.value)
        {
            // Clears old rows before requesting, so rows from the other tab never mix with the new
            // reply.
            ClearHelpItems();
            _curOperType = 1;
            // The last argument is 0 for this tab and 1 for the second tab.
            NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueHelplist_Resquest(
                DataMgr.Instance.UserData.UserId, DataMgr.Instance.LeagueData.SelfLeagueID, 0);
            // Resetting to 0 makes the tween in SetRewardBar grow the bar from empty.
            _rewardBar.value = 0f;
            SetRewardBar();
        }

    }

    private void MagHelpToggleEvent(UIToggle tog)
    {
        if (tog.value)
        {
            ClearHelpItems();
            _curOperType = 2;
            NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueHelplist_Resquest(
                DataMgr.Instance.UserData.UserId, DataMgr.Instance.LeagueData.SelfLeagueID, 1);
            _rewardBar.value = 0f;
            SetRewardBar();
        }
    }

    private void ClearHelpItems()
    {
        _alliItemGrid.transform.RemoveAllChildImmediate();
        _helpItemList.Clear();
    }

    /// <summary>
    /// Picks the contribution that matches the tab and writes it as current/max, then tweens the
    /// bar to the ratio. Example: ScheduleContribute 250 and MaxContribute 1000 show "250/1,000"
    /// after the prefix and move the bar to 0.25 over 0.1 seconds. If the tab is neither 1 nor 2,
    /// the count stays 0.
    /// </summary>
    private void SetRewardBar()
    {
        int hCont = 0;
        AllianceHelpRewards hRewards = DataMgr.Instance.LeagueData.HelpRewards;
        if (_curOperType == 1)
        {
            getElement<UILabel>("Top/lbl_Exp").text = I18N.T("union_help_9");
            _togAllLabel.text = I18N.T("union_help_10");
            hCont = hRewards.ScheduleContribute;
        }
        else if (_curOperType == 2)
        {
            getElement<UILabel>("Top/lbl_Exp").text = I18N.T("union_help_12");
            _togMagLabel.text = I18N.T("union_help_11");
            hCont = hRewards.MagicContribute;
        }
        _rewardNum.text = string.Format("{0} {1:N0}/{2:N0}", I18N.T("union_176"), hCont, hRewards.MaxContribute);

        // DOTween drives the slider through this getter and setter pair, so the bar animates
        // instead of jumping.
        DOTween.To(() => _rewardBar.value,
            x => _rewardBar.value = x, hCont * 1f / hRewards.MaxContribute, 0.1f);
    }

    private void InitItemPanel()
    {
        if (_curOperType == 1)
        {
            _togAllHelp.value = true;
        }
        else if (_curOperType == 2)
        {
            _togMagHelp.value = true;
        }

    }

    /// <summary>
    /// Runs two passes over the reply: the local user's own entries are added first, then every
    /// other member's. This keeps your own requests ahead of the others in the grid.
    /// RefreshHelpPanel then repositions the grid and sets the Help All button.
    /// </summary>
    private void OnSetHelpItem(CoreEvent<List<AllianceHelpInfo>> e)
    {
        for (int i = 0; i < e.Data.Count; i++)
        {
            if (e.Data[i].MemberId == DataMgr.Instance.UserData.UserId)
            {
                if (_curOperType == 1)
                {
                    SetHelpItem(e.Data[i]);
                }

                else if (_curOperType == 2)
                {
                    SetMagicItem(e.Data[i]);
                }
            }
        }
        for (int i = 0; i < e.Data.Count; i++)
        {
            if (e.Data[i].MemberId != DataMgr.Instance.UserData.UserId)
            {
                if (_curOperType == 1)
                {
                    SetHelpItem(e.Data[i]);
                }

                else if (_curOperType == 2)
                {
                    SetMagicItem(e.Data[i]);
                }
            }
        }
        RefreshHelpPanel();
    }

    private void SetHelpItem(AllianceHelpInfo hInfo)
    {
        // The template is cloned first. If InitItem returns null, the clone is destroyed, so the
        // grid gets no orphan row.
        Transform item = _aHelpItem.InstantiateObj();
        var newItem = hInfo.InitItem(item, _curOperType);
        if (newItem != null)
        {
            if (_helpItemList == null)
            {
                _helpItemList = new List<HelpItemInfo>();
            }
            _helpItemList.Add(newItem);
            UIUsefulTool.SetGridChild(item, _alliItemGrid.transform);
        }
        else
        {
            item.DestroyImmediateObj();
        }
    }
    private void SetMagicItem(AllianceHelpInfo hInfo)
    {
        // Same flow as SetHelpItem, but it uses the card template and InitMagic, which takes no
        // tab type.
        Transform item = _aMagicItem.InstantiateObj();
        var newItem = hInfo.InitMagic(item);
        if (newItem != null)
        {
            if (_helpItemList == null)
            {
                _helpItemList = new List<HelpItemInfo>();
            }
            _helpItemList.Add(newItem);
            UIUsefulTool.SetGridChild(item, _alliItemGrid.transform);
        }
        else
        {
            item.DestroyImmediateObj();
        }
    }

    /// <summary>
    /// Help for one row: the event carries the help id, which is sent alone. The row is removed at
    /// once without waiting for a server reply.
    /// </summary>
    private void BtnEventSendSingleHelp(CoreEvent<ulong> arg)
    {
        _curSelectItem.Clear();
        _curSelectItem.Add(arg.Data);
        NetMgr.Instance.UINetAlliaceMsg.Send_GiveLeagueHelp_Request(DataMgr.Instance.LeagueData.SelfLeagueID, _curSelectItem);
        RemoveHelpedItem(arg.Data);
        RefreshHelpPanel();
        if (_curOperType == 2)
        {
            // Invoke calls Update_Magic_item_card_num by its name 0.2 seconds later. Renaming that
            // method silently stops this refresh.
            Invoke("Update_Magic_item_card_num", 0.2f);
        }
    }

    /// <summary>
    /// Bulk help gathers the ids of every row not owned by the local user and sends them in one
    /// request, only if there is at least one. It then removes each sent row.
    /// </summary>
    private void BtnEventSendAllHelp()
    {
        if (_helpItemList == null || _helpItemList.Count == 0)
        {
            return;
        }
        _curSelectItem.Clear();
        for (int i = 0; i < _helpItemList.Count; i++)
        {
            if (_helpItemList[i].MemberId != DataMgr.Instance.UserData.UserId)
            {
                _curSelectItem.Add(_helpItemList[i].ItemHelpId);
            }

        }
        if (_curSelectItem.Count > 0)
        {
            NetMgr.Instance.UINetAlliaceMsg.Send_GiveLeagueHelp_Request(DataMgr.Instance.LeagueData.SelfLeagueID, _curSelectItem);
        }
        for (int i = 0; i < _curSelectItem.Count; i++)
        {
            RemoveHelpedItem(_curSelectItem[i]);
        }
        RefreshHelpPanel();
        if (_curOperType == 2)
        {
            Invoke("Update_Magic_item_card_num", 0.2f);
        }
    }

    /// <summary>
    /// The Help All button is enabled only on tab 1 and only when at least one row belongs to
    /// another member. Example: rows [self, other] give helper = 1, so the button is enabled. Tab 2
    /// always disables it.
    /// </summary>
    private void RefreshHelpPanel()
    {
        _alliItemGrid.Reposition();

        if (_curOperType == 1)
        {
            if (_helpItemList == null || _helpItemList.Count == 0)
            {
                SetButtonDisable(_btnHelpAll);
                return;
            }
            int helper = 0;
            foreach (var helpItemInfo in _helpItemList)
            {
                if (helpItemInfo.MemberId != DataMgr.Instance.UserData.UserId)
                {
                    helper++;
                }
            }
            if (helper > 0)
            {
                SetButtonEnable(_btnHelpAll);
            }
            else
            {
                SetButtonDisable(_btnHelpAll);
            }
        }
        else if (_curOperType == 2)
        {
            SetButtonDisable(_btnHelpAll);
        }
    }

    /// <summary>
    /// Removes only the first row with this id, destroying its object. An unknown id changes
    /// nothing.
    /// </summary>
    private void RemoveHelpedItem(ulong helpId)
    {
        for (int i = 0; i < _helpItemList.Count; i++)
        {
            if (_helpItemList[i].ItemHelpId == helpId)
            {
                _helpItemList[i].ItemObj.SetActive(false);
                _helpItemList[i].ItemObj.DestroyImmediateObj();
                _helpItemList.RemoveAt(i);
                break;
            }
        }


    }

    /// <summary>
    /// Fired when someone helps one of the listed requests. It advances the counter of every row
    /// with this help id; there is no break, so duplicate ids all advance.
    /// </summary>
    private void OnUpdateHelpItem(CoreEvent<ulong> e)
    {
        for (int i = 0; i < _helpItemList.Count; i++)
        {
            if (_helpItemList[i].ItemHelpId == e.Data)
            {
                var itemBar = _helpItemList[i].ItemBar;
                // Pre-increment: the count goes up by one, then the bar moves to the new count.
                // Example: cur 2, max 5 leaves cur at 3 and moves the bar to 0.6.
                float setValue = (++itemBar.InfoCurNum) / (float)_helpItemList[i].ItemBar.InfoMaxNum;
                _helpItemList[i].ItemBar.TimeBarMove(setValue);

            }
        }
    }

    /// <summary>
    /// 更新魔法卡帮助内容
    /// </summary>
    private void Update_Magic_item_card_num()
    {
        // Rewrites each row's owned/needed card count, looked up by the row's ConfigId, into its
        // lbl_MyNum label.
        for (int i = 0; i < _helpItemList.Count; i++)
        {
            var haveCounts = ItemMgr.Instance.GetHaveCountByItemID_CardItem(_helpItemList[i].ConfigId);
            var needConunts = DataMgr.Instance.Get_Need_Count_to_Update_By_Id(_helpItemList[i].ConfigId);
            getElement<UILabel>(_helpItemList[i].ItemObj.transform, "lbl_MyNum").text = string.Format("{0}{1}/{2}", I18N.T("union_50"), haveCounts, needConunts);

        }
    }

    /// <summary>
    /// true shows the alliance main page and clears the menu offset; false hides the page and
    /// applies the offset.
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }

    private void Update_Time_Help_Num()
    {
        // The null check lets this be called before InitFields has bound the badge. The badge is
        // shown only while the count is above zero.
        if (_mTimeHelpSpr != null)
        {
            if (DataMgr.Instance.UserData.AllianceTimeHelpNum > 0)
            {
                _mTimeHelpSpr.SetActive(true);
                _mTimeHelpNum.text = DataMgr.Instance.UserData.AllianceTimeHelpNum.Format_Num(99);
            }
            else
            {
                _mTimeHelpSpr.SetActive(false);
            }
        }
    }

    private void Update_Card_Help_Num()
    {
        // Same rule as the time badge, but it uses the card help count.
        if (_mCardHelpSpr != null)
        {
            if (DataMgr.Instance.UserData.AllianceCardHelpNum > 0)
            {
                _mCardHelpSpr.SetActive(true);
                _mCardHelpNum.text = DataMgr.Instance.UserData.AllianceCardHelpNum.Format_Num(99);
            }
            else
            {
                _mCardHelpSpr.SetActive(false);
            }
        }
    }
    /// <summary>
    /// UI_UPDATE_NUM carries 1 to refresh the time badge or 2 for the card badge. Other values are
    /// ignored.
    /// </summary>
    private void Update_Num(CoreEvent<int> e)
    {
        switch (e.Data)
        {
            case 1:
                Update_Time_Help_Num();
                break;
            case 2:
                Update_Card_Help_Num();
                break;

        }
    }
    public override void ClickReturnBack()
    {
        // Runs the close button's click delegates, so back navigation follows the same path as
        // tapping close.
        EventDelegate.Execute(_btnClose.onClick);
    }
}
