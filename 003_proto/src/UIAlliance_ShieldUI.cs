/*
 * A three-tab alliance blocking screen. The first two tabs search players (tab 1) or alliances
 * (tab 2) and show results in recycled scrolling rows. The third tab shows the current block list
 * in two foldable sections. Open loads the prefab, fillContent binds widgets through InitPage, and
 * addEventListener subscribes to search results and block-list responses. A search goes out from
 * SearchButtonFunc through CommonMgr and comes back through SearchReturn, where RechangeData drops
 * already-blocked entries before rows are built. _curTab, _saveStr and _isSearchButtonSend are
 * shared between the button handler and the result callbacks, so paging reuses the last query and
 * a fresh search wipes old rows.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIAlliance_ShieldUI : UIBase
{
    #region MemberVariables

    private UILabel _topTitle; //标题
    private UIButton _btnReturn; //返回
    private UIToggle _tabA;
    private UIToggle _tabB;
    private UIToggle _tabC;
    private UIGrid _tabPlayerGrid; //玩家列表过滤
    private UIGrid _tabAllianceGrid; //联盟列表过滤
    private UIWrapContent _mUiWrapTab1;   //玩家列表滑动列表
    private UIWrapContent _mUiWrapTab2;   //联盟列表滑动列表
    private UIInput _searchInput; //输入框
    private UIButton _searchButton; //搜索按钮
    private Transform _playerItem;
    private Transform _allianceItem;
    /// <summary>
    /// Set when a new search is sent. The next matching result then clears the accumulated list and
    /// destroys the old rows before appending, while paging results arrive with it false and are
    /// appended to what is already there.
    /// </summary>
    private bool _isSearchButtonSend;
    private FoldWidget _mFoldWidget;
    private FoldTabs _foldTabs;
    private UILabel _tabLeft;
    private UILabel _tabLeftEn;
    private UILabel _tabCenter;
    private UILabel _tabCenterEn;
    private UILabel _tabRight;
    private UILabel _tabRightEn;
    private UILabel _searchLable;
    /// <summary>
    /// 1 means player search and 2 means alliance search; SearchReturn drops results of the other
    /// type. Tab_cFunc leaves it unchanged, so it keeps the last search tab's value while the
    /// block-list tab is showing.
    /// </summary>
    private int _curTab = 1;
    /// <summary>
    /// Fold sections cloned for the block list; they are destroyed and rebuilt on every block-list
    /// response.
    /// </summary>
    private readonly List<Transform> _tabGroup = new List<Transform>();
    /// <summary>
    /// Search results accumulated across pages, minus entries already in the block list. Positions
    /// in this list are the indices the wrap content asks for in onInitializeItem.
    /// </summary>
    private readonly List<SearchPlayerInfo> _rechangePlayerGroup = new List<SearchPlayerInfo>();
    private readonly List<SearchLeagueInfo> _rechangeLeagueGroup = new List<SearchLeagueInfo>();
    /// <summary>
    /// Query text of the last sent search. Paging requests reuse it, so scrolling fetches more of
    /// the same query even if the input box has since been edited.
    /// </summary>
    private string _saveStr = string.Empty;

    #endregion MemberVariables

    #region Function

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Widget lookups in InitPage depend on the hierarchy paths inside this prefab.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "Alliance_ShieldUI" });
    }

    #region Inherited

    protected override void addEventListener()
    {
        // Each subscription here is undone in removeEventListener; keep the two methods in step,
        // or a handler keeps firing for a closed page.
        EventSysteam.AllicSearchInfoReturn += SearchReturn;      //搜索结果返回
        EventSysteam.ShieldListReturn += ShieldListReturnFunc;  //屏蔽列表返回
    }

    protected override void fillContent()
    {
        InitPage();
    }

    protected override void removeEventListener()
    {
        EventSysteam.AllicSearchInfoReturn -= SearchReturn;
        EventSysteam.ShieldListReturn -= ShieldListReturnFunc;
    }

    #endregion

    #endregion

    public override void ClickReturnBack()
    {
        EventDelegate.Execute(_btnReturn.onClick);
    }

    #region 初始化页面

    /// <summary>
    /// Binds every widget field by hierarchy path and wires the click handlers. The tab, search and
    /// result handlers all dereference these fields, so this must run before any of them.
    /// </summary>
    private void InitPage()
    {
        _topTitle = getElement<UILabel>("Top/TopBg/Title");
        _btnReturn = getElement<UIButton>("Top/Btn_Return");
        _tabA = getElement<UIToggle>("Top_Group/Btn_all/Btn_1");
        _tabB = getElement<UIToggle>("Top_Group/Btn_all/Btn_2");
        _tabC = getElement<UIToggle>("Top_Group/Btn_all/Btn_3");
        _tabPlayerGrid = getElement<UIGrid>("Tab_1/Darg_panel/Panel/playerGrid");
        // The wrap content that recycles rows sits on the same object as the grid.
        _mUiWrapTab1 = _tabPlayerGrid.GetComponent<UIWrapContent>();

        _tabAllianceGrid = getElement<UIGrid>("Tab_2/Darg_panel/Panel/AllcGrid");
        _mUiWrapTab2 = _tabAllianceGrid.GetComponent<UIWrapContent>();

        _searchInput = getElement<UIInput>("Top_Group/SearchInput");
        _searchButton = getElement<UIButton>("Top_Group/SearchInput/Btn_search");
        _playerItem = getChild("PlayerItem");
        _allianceItem = getChild("AllcItem");

        UIEventListener.Get(_btnReturn.gameObject).onClick = Btn_returnFunc;
        UIEventListener.Get(_tabA.gameObject).onClick = Tab_aFunc;
        UIEventListener.Get(_tabB.gameObject).onClick = Tab_bFunc;
        UIEventListener.Get(_tabC.gameObject).onClick = Tab_cFunc;
        UIEventListener.Get(_searchButton.gameObject).onClick = SearchButtonFunc;

        _foldTabs = getElement<FoldTabs>("ShieldListGrid");
        // The fold widget is the parent of the template section. TabGridParent is the panel that
        // receives the sections cloned in ShieldListReturnFunc.
        _mFoldWidget = _foldTabs.transform.parent.GetComponent<FoldWidget>();
        _mFoldWidget.TabGridParent = _mFoldWidget.transform.FindChild("Tab_3/Darg_panel/ShieldListPanel");

        _tabLeft = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_1");
        _tabLeftEn = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_1");
        _tabCenter = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_2");
        _tabCenterEn = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite/Lbl_2");
        _tabRight = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Lbl_3");
        _tabRightEn = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Sprite/Lbl_3");
        _searchLable = getElement<UILabel>("Top_Group/SearchInput/Btn_search/Lbl_search");

        // Each tab label and its overlay copy under Sprite get the same localized text.
        _topTitle.text = I18N.T("union_128");
        _tabLeft.text = I18N.T("union_129");
        _tabLeftEn.text = I18N.T("union_129");
        _tabCenter.text = I18N.T("union_130");
        _tabCenterEn.text = I18N.T("union_130");
        _tabRight.text = I18N.T("union_131");
        _tabRightEn.text = I18N.T("union_131");
        _searchLable.text = I18N.T("union_132");
    }

    #endregion

    #region Tab页切换

    private void Tab_aFunc()
    {
        _curTab = 1;

        // FristTab_Y is the y of the first fold section built in ShieldListReturnFunc. It only
        // affects sections built after the change: 445 while a search tab is active, 420 on the
        // block-list tab.
        _mFoldWidget.FristTab_Y = 445;
        _searchInput.gameObject.SetActive(true);
    }

    private void Tab_bFunc()
    {
        _curTab = 2;

        _mFoldWidget.FristTab_Y = 445;
        _searchInput.gameObject.SetActive(true);
    }

    private void Tab_cFunc()
    {
        _mFoldWidget.FristTab_Y = 420;
        _searchInput.gameObject.SetActive(false);
        // oneSendGetList lets repeated visits to tab 3 send the block-list request only once.
        // Btn_returnFunc sets it back to true, so the next time the page is opened the list is
        // requested again.
        if (NetMgr.Instance.UINetAlliaceMsg.oneSendGetList)
        {
            NetMgr.Instance.UINetAlliaceMsg.oneSendGetList = false;
            NetMgr.Instance.UINetAlliaceMsg.c2s_get_block_player_and_league_request();
        }
    }

    #endregion

    #region 获取屏蔽列表

    //屏蔽列表获得返回
    private void ShieldListReturnFunc()
    {
        // Old sections are destroyed before both lists are cleared. Otherwise stale sections would
        // stay under TabGridParent, and FoldWidget.TabGroup would still point at them.
        for (var i = 0; i < _tabGroup.Count; i++)
        {
            _tabGroup[i].DestroyObj();
        }
        _tabGroup.Clear();
        _mFoldWidget.TabGroup.Clear();

        var value = 0;
        // Exactly two sections are built: j = 0 holds blocked players and j = 1 holds blocked
        // alliances.
        for (var j = 0; j < 2; j++)
        {
            var tab = _foldTabs.transform.InstantiateObj();
            tab.transform.parent = _mFoldWidget.TabGridParent;
            tab.transform.localScale = Vector3.one;
            float y;
            // value always equals j, so the first section sits at FristTab_Y and the second one
            // TabWide lower. For example, FristTab_Y 420 and TabWide 80 give y 420 and 340.
            if (value == 0)
            {
                y = _mFoldWidget.FristTab_Y;
            }
            else
            {
                y = _mFoldWidget.FristTab_Y - _mFoldWidget.TabWide * value;
            }
            tab.transform.localPosition = new Vector3(0, y, 0);
            _mFoldWidget.TabGroup.Add(tab.GetComponent<FoldTabs>());

            // The section title comes from the cloned template's Tab/TitleLabel child.
            var lbl = tab.transform.Find("Tab/TitleLabel").GetComponent<UILabel>();
            if (j == 0)
            {
                lbl.text = I18N.T("union_136");
                CreatPlayerEle(tab);
            }
            if (j == 1)
            {
                lbl.text = I18N.T("union_137");
                CreatLeagueEle(tab);
            }
            _tabGroup.Add(tab);
            value++;
        }

        // Runs only after both sections have been added to TabGroup, so the fold widget lays out
        // the complete list.
        FoldWidget.De_UpdataItem.Invoke();
    }

    #region 创建玩家列表元素

    /// <summary>
    /// Builds one row per entry in NetMgr's blocked-player list under the given section.
    /// repositionNow asks the grid to lay the rows out on its next update rather than immediately.
    /// </summary>
    private void CreatPlayerEle(Transform parent)
    {
        for (var i = 0; i < NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup.Count; i++)
        {
            var playItem = _playerItem.InstantiateObj();
            playItem.transform.parent = parent.gameObject.transform;
            playItem.transform.localPosition = Vector3.zero;
            playItem.transform.localScale = Vector3.one;

            var info = NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup[i];

            var vipLeval = 1;
            // player_name may carry a JSON payload. When GetIsNew is true, the VIP level and the
            // display name are read from it and the name in the list entry is overwritten;
            // otherwise the VIP level stays at 1. int.Parse throws if vip_level is not an integer.
            var tool = new JsonTool(info.player_name);
            if (tool.GetIsNew())
            {
                vipLeval = int.Parse(tool.GetJsonValue("vip_level").ToString());
                info.player_name = tool.GetJsonValue("name").ToString();
            }

            // Type 1 selects the player layout, so the tag and leader-name arguments are empty.
            SetEleInfoShow(playItem, 1, info.player_id, info.player_name, string.Empty, info.player_power, string.Empty);

            var item = playItem.GetComponent<Shield_Item>();
            // Icon is assigned inside SetEleInfoShow, so that call must come before this line.
            item.Icon.transform.SetPlayerHeadIconGroup("icon", info.player_icon, vipLeval);
        }
        parent.GetComponent<UIGrid>().repositionNow = true;
    }

    #endregion

    #region 创建联盟列表元素

    /// <summary>
    /// Mirrors CreatPlayerEle for blocked alliances, taken from NetMgr's blocked-league list, with
    /// a flag instead of a head icon.
    /// </summary>
    private void CreatLeagueEle(Transform parent)
    {
        for (var i = 0; i < NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup.Count; i++)
        {
            var alliceItem = _allianceItem.InstantiateObj();
            alliceItem.transform.parent = parent.gameObject.transform;
            alliceItem.transform.localPosition = Vector3.zero;
            alliceItem.transform.localScale = Vector3.one;

            var info = NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup[i];

            SetEleInfoShow(alliceItem, 2, info.league_id, info.league_name, info.league_tag, 0, info.leader_name);

            //创建国旗元素
            var item = alliceItem.GetComponent<Shield_Item>();
            // item.Icon is the FlagItem child set by SetEleInfoShow just above.
            item.Icon.AddComponent<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(info.league_flag), 3300);
        }
        parent.GetComponent<UIGrid>().repositionNow = true;
    }

    #endregion

    /// <summary>
    /// Adds a fresh Shield_Item to a newly cloned block-list row. Type 1 uses the head icon and
    /// shows power; type 2 uses the flag and shows the leader name. Both set optType 2, whereas
    /// search rows use 1. Any other type leaves Icon unset and skips setShow. Every row ends with
    /// the cancel-block handler.
    /// </summary>
    private void SetEleInfoShow(Transform item, int type, int id, string name, string flg, int power, string leadName)
    {
        var itemScript = item.gameObject.AddComponent<Shield_Item>();
        itemScript.IDLable = item.transform.Find("Lbl_ID").gameObject.GetComponent<UILabel>();
        itemScript.Info = item.transform.Find("Lbl_bottomID").gameObject.GetComponent<UILabel>();
        itemScript.ShieldButton = item.transform.Find("Btn_Shield").gameObject;
        itemScript._id = id;
        itemScript.m_name = name;
        itemScript.league_tag = flg;

        if (type == 1)
        {
            itemScript.Icon = item.transform.Find("Icon_Head").gameObject;
            itemScript.blockType = 1;
            itemScript.optType = 2;
            itemScript.setShow(power.ToString());
        }
        if (type == 2)
        {
            itemScript.Icon = item.transform.Find("FlagItem").gameObject;
            itemScript.blockType = 2;
            itemScript.optType = 2;
            itemScript.setShow(leadName);
        }

        itemScript.SetCancelShielEvent();
    }

    #endregion

    #region 返回

    private void Btn_returnFunc()
    {
        // Re-arms the one-time block-list request before closing.
        NetMgr.Instance.UINetAlliaceMsg.oneSendGetList = true;
        UIMgr.Instance.Close(EUIPage.UI_Alliance_ShieldUI);
    }

    #endregion

    #region 搜索返回

    /// <summary>
    /// 数据重组
    /// </summary>
    private void RechangeData(int type)
    {
        // Type 1 filters players and any other value filters alliances.
        if (type == 1)
        {
            // On a fresh search, clearing the list and destroying the grid's children at once
            // leaves childCount at 0, so ShieldRole rebuilds the rows instead of only raising
            // maxIndex.
            if (_isSearchButtonSend)
            {
                _isSearchButtonSend = false;
                _rechangePlayerGroup.Clear();
                _tabPlayerGrid.transform.RemoveAllChildImmediate();
            }
            if (CommonMgr.Instance.SearchPlayerInfoGroup.Count > 0)
            {
                // The whole page is appended first and blocked entries are then removed by id. For
                // example, results A, B, C with B blocked add only A and C.
                _rechangePlayerGroup.AddRange(CommonMgr.Instance.SearchPlayerInfoGroup);
                for (var i = 0; i < CommonMgr.Instance.SearchPlayerInfoGroup.Count; i++)
                {
                    var info = CommonMgr.Instance.SearchPlayerInfoGroup[i];
                    for (var j = 0; j < NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup.Count; j++)
                    {
                        if (info.player_id == NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup[j].player_id)
                        {
                            _rechangePlayerGroup.Remove(info);
                        }
                    }
                }
            }
        }
        else
        {
            if (_isSearchButtonSend)
            {
                _isSearchButtonSend = false;
                _rechangeLeagueGroup.Clear();
                _tabAllianceGrid.transform.RemoveAllChildImmediate();
            }
            if (CommonMgr.Instance.SearchLeagueInfoGroup.Count > 0)
            {
                _rechangeLeagueGroup.AddRange(CommonMgr.Instance.SearchLeagueInfoGroup);
                for (var i = 0; i < CommonMgr.Instance.SearchLeagueInfoGroup.Count; i++)
                {
                    var info = CommonMgr.Instance.SearchLeagueInfoGroup[i];
                    for (var j = 0; j < NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup.Count; j++)
                    {
                        if (info.league_id == NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup[j].league_id)
                        {
                            _rechangeLeagueGroup.Remove(info);
                        }
                    }
                }
            }
        }
    }

    private void SearchReturn(int type)
    {
        // Results for the other search tab are ignored. Filtering must run before building rows,
        // because the row code indexes the filtered list.
        if (type != _curTab)
            return;
        RechangeData(type);
        AllicSearchInfoReturnFunc(type);
    }
    /// <summary>
    /// 搜索结果返回
    /// </summary>
    private void AllicSearchInfoReturnFunc(int type)
    {
        // An empty filtered list builds nothing and leaves existing rows as they are.
        if (type == 1)
        {
            if (_rechangePlayerGroup.Count > 0)
                ShieldRole();
        }
        if (type == 2)
        {
            if (_rechangeLeagueGroup.Count > 0)
                ShieldAlliance();
        }
    }

    /// <summary>
    /// 玩家搜索结果
    /// </summary>
    private void ShieldRole()
    {
        // Rows are created only while the grid is empty, which is the first page after a new
        // search. Later pages only raise maxIndex, and the wrap content fills recycled rows
        // through onInitializeItem.
        if (_tabPlayerGrid.transform.childCount <= 0)
        {
            // At most 10 pooled rows: 4 results give 4 rows, while 25 results give 10 rows that
            // are recycled while scrolling.
            var m = _rechangePlayerGroup.Count < 10 ? _rechangePlayerGroup.Count : 10;
            for (var i = 0; i < m; i++)
            {
                var playItem = _playerItem.InstantiateObj();
                playItem.transform.parent = _tabPlayerGrid.gameObject.transform;
                playItem.transform.localPosition = Vector3.zero;
                playItem.transform.localScale = Vector3.one;

                ShowPlayerInfo(playItem, i);
            }
            _tabPlayerGrid.Reposition();

            _mUiWrapTab1.onInitializeItem = (go, index, realIndex) =>
            {
                ShowPlayerInfo(go.transform, index);
                // When the row at Next_playerIndex - 1 is filled, the next page is requested from
                // Next_playerIndex unless the last page was flagged. For example, with
                // Next_playerIndex 20, showing index 19 requests from 20.
                if (index == CommonMgr.Instance.Next_playerIndex - 1)
                {
                    if (CommonMgr.Instance.IsLast_player)
                        return;
                    CommonMgr.Instance.ReqSerachPlayerAndLeague(_curTab, _saveStr, CommonMgr.Instance.Next_playerIndex, true);
                }
            };
            _mUiWrapTab1.ReStart();
        }

        // Lets the wrap content scroll over every accumulated result, not only the pooled rows.
        _mUiWrapTab1.maxIndex = _rechangePlayerGroup.Count;
    }
    private void ShowPlayerInfo(Transform playItem, int index)
    {
        // A recycled row keeps its Shield_Item; only a fresh row gets one added.
        var script = playItem.gameObject.GetComponent<Shield_Item>();
        if (script == null)
            script = playItem.gameObject.AddComponent<Shield_Item>();
        // The state is reset first because a recycled row may still carry the previous entry's
        // blocked flag.
        script.IsShielState = false;
        script.Icon = playItem.transform.Find("Icon_Head").gameObject;
        script.IDLable = playItem.transform.Find("Lbl_ID").gameObject.GetComponent<UILabel>();
        script.Info = playItem.transform.Find("Lbl_bottomID").gameObject.GetComponent<UILabel>();
        script.ShieldButton = playItem.transform.Find("Btn_Shield").gameObject;
        script.blockType = 1;
        script.optType = 1;
        script._id = _rechangePlayerGroup[index].player_id;
        script.m_name = _rechangePlayerGroup[index].player_name;

        // The row's GameObject is renamed to the entry's id.
        playItem.name = script._id.ToString();
        script.setShow(_rechangePlayerGroup[index].player_power.ToString());
        script.Icon.GetComponent<UISprite>().spriteName = _rechangePlayerGroup[index].player_icon.Get_Player_Avatar_Info("icon");

        var info = _rechangePlayerGroup[index];
        // Marks the row as blocked if its id appears in the current blocked-player list.
        for (var i = 0; i < NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup.Count; i++)
        {
            if (info.player_id == NetMgr.Instance.UINetAlliaceMsg.ShieldPlayerListGroup[i].player_id)
                script.IsShielState = true;
        }

        // The user's own entry gets the self display instead of a block handler.
        if (info.player_id == DataMgr.Instance.UserData.UserId)
            script.SetSelf();
        else
            script.SetShielEvent();
    }

    /// <summary>
    /// 联盟搜索结果
    /// </summary>
    private void ShieldAlliance()
    {
        // Same flow as ShieldRole for alliances: up to 10 pooled rows on the first page, paging
        // from Next_AlliceIndex, and maxIndex raised on later pages.
        if (_tabAllianceGrid.transform.childCount <= 0)
        {
            var m = _rechangeLeagueGroup.Count < 10 ? _rechangeLeagueGroup.Count : 10;
            for (var i = 0; i < m; i++)
            {
                var allianceitem = _allianceItem.InstantiateObj();
                allianceitem.transform.parent = _tabAllianceGrid.gameObject.transform;
                allianceitem.transform.localPosition = Vector3.zero;
                allianceitem.transform.localScale = Vector3.one;
                ShowLeagueInfo(allianceitem, i);
            }
            _tabAllianceGrid.Reposition();

            _mUiWrapTab2.onInitializeItem = (go, index, realIndex) =>
            {
                ShowLeagueInfo(go.transform, index);
                if (index == CommonMgr.Instance.Next_AlliceIndex - 1)
                {
                    // Paging stops once the server marks the last alliance page.
                    if (CommonMgr.Instance.IsLast_Allice)
                        return;
                    CommonMgr.Instance.ReqSerachPlayerAndLeague(_curTab, _saveStr, CommonMgr.Instance.Next_AlliceIndex, true);
                }
            };
            _mUiWrapTab2.ReStart();
        }

        _mUiWrapTab2.maxIndex = _rechangeLeagueGroup.Count;
    }
    private void ShowLeagueInfo(Transform allianceitem, int index)
    {
        // Reuses the Shield_Item on a recycled row and adds one only to a fresh row.
        var script = allianceitem.gameObject.GetComponent<Shield_Item>();
        if (script == null)
            script = allianceitem.gameObject.AddComponent<Shield_Item>();
        script.IsShielState = false;
        script.Icon = allianceitem.transform.Find("FlagItem").gameObject;
        script.IDLable = allianceitem.transform.Find("Lbl_ID").gameObject.GetComponent<UILabel>();
        script.Info = allianceitem.transform.Find("Lbl_bottomID").gameObject.GetComponent<UILabel>();
        script.ShieldButton = allianceitem.transform.Find("Btn_Shield").gameObject;
        script.blockType = 2;
        script.optType = 1;
        script._id = _rechangeLeagueGroup[index].league_id;
        script.m_name = _rechangeLeagueGroup[index].league_name;
        script.league_tag = _rechangeLeagueGroup[index].league_tag;
        script.setShow(_rechangeLeagueGroup[index].leader_name.ToString());
        script.Icon.AddComponent<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(_rechangeLeagueGroup[index].league_flag), 3300);

        var info = _rechangeLeagueGroup[index];
        for (var i = 0; i < NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup.Count; i++)
        {
            if (info.league_id == NetMgr.Instance.UINetAlliaceMsg.ShieldLeagueListGroup[i].league_id)
                script.IsShielState = true;
        }

        // The user's own alliance gets the self display instead of a block handler.
        if (info.league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
        {
            script.SetSelf();
        }
        else{
            script.SetShielEvent();
        }
    }

    /// <summary>
    /// 搜索按钮事件
    /// </summary>
    private void SearchButtonFunc()
    {
        // The paging state for the active tab is reset before the length check, so even a rejected
        // short query resets it.
        if (_curTab == 1)
        {
            CommonMgr.Instance.IsLast_player = false;
            CommonMgr.Instance.Next_playerIndex = 0;
        }
        if (_curTab == 2)
        {
            CommonMgr.Instance.IsLast_Allice = false;
            CommonMgr.Instance.Next_AlliceIndex = 0;
        }

        // Queries under 3 characters send nothing: "ab" is dropped, "abc" requests page 0.
        if (_searchInput.value.Length < 3)
        {
            return;
        }
        _isSearchButtonSend = true;
        _saveStr = _searchInput.value;
        CommonMgr.Instance.ReqSerachPlayerAndLeague(_curTab, _saveStr, 0, true);
    }

    #endregion
}
