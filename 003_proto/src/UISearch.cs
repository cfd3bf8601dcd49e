/*
 * Runs a search page for players and alliances, showing results in recycled list rows and loading
 * further pages as the list scrolls. Open requests the "SearchUI" asset, and fillContent binds
 * widgets, sets localized labels and wires up the handlers. The search button resets the current
 * tab's paging counters in CommonMgr, clears that tab's local results and requests offset 0. Each
 * SearchInfo event appends CommonMgr's results to the local list and builds up to nine rows, which
 * UIWrapContent rebinds by data index. _curTab, 1 for players and 2 for alliances, picks which
 * list, grid and counters every step uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using DG.Tweening;
using proto.new_message;
using ProtoBuf;

#region UISearch
public  class UISearch : UIBase
{
    /// <summary>
    /// Asset requested from the "ui.ab" bundle each time the page opens.
    /// </summary>
    readonly string _uiAssetName = "SearchUI";

    UIButton _btnReturn;
    UIInput _searchInput;
    UIButton _searchButton;

    UIToggle _tabA;//玩家
    UIToggle _tabB;//联盟
    UIGrid _tabPlayerGrid;//玩家父容器
    UIGrid _tabAllianceGrid;//联盟父容器

    /// <summary>
    /// Template rows that get a SearchUIItem in fillContent and are cloned for every visible row.
    /// </summary>
    SearchUIItem _playerItem;
    SearchUIItem _allianceItem;

    Transform _loadingUi;
    UIPanel _panelRight;
    Transform _tabBDrag;

    /// <summary>
    /// Results collected across every page of the current query, indexed by the wrap content's data
    /// index.
    /// </summary>
    readonly List<SearchPlayerInfo> _searchPlayerInfoGroup = new List<SearchPlayerInfo>();
    readonly List<SearchLeagueInfo> _searchLeagueInfoGroup = new List<SearchLeagueInfo>();
    /// <summary>
    /// Instantiated row transforms, at most nine per tab however many results arrive.
    /// </summary>
    readonly List<Transform> _playerItemGroup = new List<Transform>();
    readonly List<Transform> _leagueItemGroup = new List<Transform>();

    UIWrapContent _mUiWrapTab1;
    UIWrapContent _mUiWrapTab2;

    UILabel _tip;

    /// <summary>
    /// Any value other than 1 or 2 matches no branch, so searches, results and the spinner would
    /// all be skipped.
    /// </summary>
    int _curTab = 1;

    /// <summary>
    /// Set by a new search so the next response destroys the old rows instead of appending to them.
    /// </summary>
    bool _isSearchButtonSend;
    /// <summary>
    /// Query captured at search time; page requests reuse it, so editing the input afterwards does
    /// not change later pages.
    /// </summary>
    string _saveStr = string.Empty;

    UILabel _topTitle;
    UILabel _tabLeft;
    UILabel _tabLeftEn;
    UILabel _tabRight;
    UILabel _tabRightEn;
    UILabel _searchLable;
    UILabel _loading;

    #region 父类
    public override void ClickReturnBack()
    {
        // Back navigation is ignored unless IsMax() reports true.
        if(!IsMax()){
            return;
        }
        Btn_returnFunc();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { _uiAssetName });
    }

    protected override void addEventListener()
    {
        EventSysteam.SearchInfo += SearchInfoFunc;
    }

    protected override void fillContent()
    {
        _tabBDrag = getChild("Tab_2/Darg_panel/Drag");
        UIEventListener.Get(_tabBDrag).onDrag += OnDrag;

        _mUiWrapTab1 = getElement<UIWrapContent>("Tab_1/Darg_panel/Panel/Grid");
        _mUiWrapTab2 = getElement<UIWrapContent>("Tab_2/Darg_panel/Panel/Grid");
        _tip = getElement<UILabel>("Search_Top/tip");


        //翻译组件
        _topTitle = getElement<UILabel>("Top/TopBg/Label");
        _tabLeft = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_1");
        _tabLeftEn = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_1");
        _tabRight = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_2");
        _tabRightEn = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite/Lbl_2");
        _searchLable = getElement<UILabel>("Search_Top/Icon_Box/Lbl_name");
        _loading = getElement<UILabel>("loading/lable");

        _topTitle.text = I18N.T("alliance_2_1");
        _tabLeft.text = I18N.T("union_129");
        _tabLeftEn.text = I18N.T("union_129");
        _tabRight.text = I18N.T("union_130");
        _tabRightEn.text = I18N.T("union_130");
        _searchLable.text =  I18N.T("union_info_1");
        _loading.text = I18N.T("lookup_1");

        _btnReturn = getElement<UIButton>("Top/Btn_Return");
        _searchInput = getElement<UIInput>("Search_Top/Icon_Box");
        _searchButton = getElement<UIButton>("Search_Top/Btn_search");
        _tabA = getElement<UIToggle>("Top_Group/Btn_all/Btn_1");
        _tabB = getElement<UIToggle>("Top_Group/Btn_all/Btn_2");
        _tabPlayerGrid = getElement<UIGrid>("Tab_1/Darg_panel/Panel/Grid");
        _tabAllianceGrid = getElement<UIGrid>("Tab_2/Darg_panel/Panel/Grid");

        UIEventListener.Get(_tabA).onClick = Tab_aFunc;
        UIEventListener.Get(_tabB).onClick = Tab_bFunc;

        _loadingUi = getChild("loading");
        _loadingUi.SetActive(false);
        _playerItem = getChild("PlayItem").gameObject.AddComponent<SearchUIItem>();
        _allianceItem = getChild("AllicItem").gameObject.AddComponent<SearchUIItem>();

        _panelRight = getElement<UIPanel>("Tab_2/Darg_panel/Panel");

        UILabel p1 = getElement<UILabel>(_playerItem.transform, "Btn_view/Label");
        p1.text = I18N.T("29");

        UILabel a1 = getElement<UILabel>(_allianceItem.transform, "Btn_view/Label");
        a1.text = I18N.T("29");

        UIEventListener.Get(_searchButton).onClick = SearchButtonFunc;
        UIEventListener.Get(_btnReturn).onClick = Btn_returnFunc;
		// The search button is enabled and disabled from the input text on every change.
		_searchInput.onChange.Add (new EventDelegate (SearchFunc));

		_tip.text = I18N.T ("lookup_2");
    }

    protected override void removeEventListener()
    {
        EventSysteam.SearchInfo -= SearchInfoFunc;
    }
    #endregion
    void Btn_returnFunc()
    {		
        Close();
        DataMgr.Instance.CloseSpacePage();
    }

	void SearchFunc()
	{
		// Counts UTF-8 bytes, not characters: "ab" is 2 bytes and keeps the button disabled, while
		// a single CJK character is 3 bytes and enables it.
		int byteLength=System.Text.Encoding.UTF8.GetBytes(_searchInput.value).Length;
		if (byteLength < 3) 		{
			_searchButton.isEnabled = false;
		} 
		else 
		{
			_searchButton.isEnabled = true;
		}

	}
    void Tab_aFunc()
    {
        // Only the tab index changes here; the results already collected for each tab are kept.
        _curTab = 1;
        DataMgr.Instance.CloseSpacePage();

		_tip.gameObject.SetActive (true);

		// The tip stays visible only while this tab has no collected results.
		if(_searchPlayerInfoGroup.Count > 0 )
		{
			_tip.gameObject.SetActive (false);
		}
    }

    void Tab_bFunc()
    {
        _curTab = 2;
        DataMgr.Instance.CloseSpacePage();

		_tip.gameObject.SetActive (true);
		if(_searchLeagueInfoGroup.Count > 0 )		
		{
			_tip.gameObject.SetActive (false);
		}
    }

    void SearchButtonFunc()
    {
        // Paging restarts for the current tab only; the other tab's counters are left as they
        // were.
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

        // The query is saved before the request, so page requests for this search reuse the same
        // text.
        _saveStr = _searchInput.value;
        _isSearchButtonSend = true;

        if (_curTab ==2 )
        {
            _searchLeagueInfoGroup.Clear();
        }
        if (_curTab == 1)
        {
            _searchPlayerInfoGroup.Clear();
        }
        // Offset 0 requests the first page of results.
        CommonMgr.Instance.ReqSerachPlayerAndLeague(_curTab, _searchInput.value, 0, true);
    }

    void SearchInfoFunc()
    {
        // A response has arrived, so the spinner added for a page request is removed.
        DestroyLoadingUi();
		_tip.gameObject.SetActive (!(_searchPlayerInfoGroup.Count > 0 && _searchLeagueInfoGroup.Count > 0));

        //玩家数据
        if (_curTab == 1)
        {
            // On the first response after a new search, the old rows are destroyed so
            // CreatPlayerEle sees an empty row list and rebuilds it.
            if (_isSearchButtonSend)
            {
                _isSearchButtonSend = false;
                for (int i = 0; i < _playerItemGroup.Count; i++ )
                {
                    UnityEngineExtends.DestroyImmediateObj(_playerItemGroup[i]);
                }
                _playerItemGroup.Clear();
            }
           
            // An empty result list adds nothing and leaves the rows and maxIndex as they were.
            if(CommonMgr.Instance.SearchPlayerInfoGroup.Count > 0)
            {
				_tip.gameObject.SetActive (false);
                _searchPlayerInfoGroup.AddRange(CommonMgr.Instance.SearchPlayerInfoGroup);
                CreatPlayerEle();
            }
        }
        //联盟数据
        if (_curTab == 2)
        {
            if (_isSearchButtonSend)
            {
                _isSearchButtonSend = false;
                for (int i = 0; i < _leagueItemGroup.Count; i++)
                {
                    UnityEngineExtends.DestroyImmediateObj(_leagueItemGroup[i]);
                }
                _leagueItemGroup.Clear();
            }

            if (CommonMgr.Instance.SearchLeagueInfoGroup.Count > 0)
            {
				_tip.gameObject.SetActive (false);
                _searchLeagueInfoGroup.AddRange(CommonMgr.Instance.SearchLeagueInfoGroup);
                CreatLeagueEle();
            }
        }
    }

    //生成玩家元素
    void CreatPlayerEle()
    {
        // Rows are built only once per search: 25 results give 9 rows, 4 results give 4 rows.
        // Later pages only raise maxIndex.
        if (_playerItemGroup.Count <= 0)
        {
            int minCount = _searchPlayerInfoGroup.Count <= 9 ? _searchPlayerInfoGroup.Count : 9;
            for (int i = 0; i < minCount; i++)
            {
                Transform tem = UnityEngineExtends.InstantiateObj(_playerItem.transform);
                tem.parent = _tabPlayerGrid.gameObject.transform;
                tem.localPosition = Vector3.zero;

                tem.localScale = Vector3.one;
                _playerItemGroup.Add(tem);
                //显示玩家信息
                ShowPlayerInfo(tem, i);
            }
            _tabPlayerGrid.Reposition();
            // The wrap content calls this each time it moves a row to a new data index. Binding
            // the last loaded entry requests the next page: with Next_playerIndex 20, binding
            // index 19 sends offset 20, unless IsLast_player is set.
            _mUiWrapTab1.onInitializeItem = (GameObject go, int index, int realIndex) =>
            {
                ShowPlayerInfo(go.transform, index);

                if (index == CommonMgr.Instance.Next_playerIndex - 1)
                {
                    if (CommonMgr.Instance.IsLast_player)
                    {
                        return;
                    }
                    AddLoadingUi();
                    TimerMgr.Instance.AddTimer(() =>
                    {
                        // Sends the saved query, not the current input, from the timer callback.
                        CommonMgr.Instance.ReqSerachPlayerAndLeague(_curTab, _saveStr, CommonMgr.Instance.Next_playerIndex, true);
                        return false;
                    }, 1, 0, 0);
                }
            };
            // Restarted after the callback is assigned, so the first layout already uses it.
            _mUiWrapTab1.ReStart();
        }

        // maxIndex follows the total number of loaded entries, so scrolling stops at the last
        // entry received.
        _mUiWrapTab1.maxIndex = _searchPlayerInfoGroup.Count;
    }

    //玩家元素赋值
    void ShowPlayerInfo(Transform mItem, int index)
    {
        //赋值对象
        SearchUIItem mSearchUiItem = mItem.GetComponent<SearchUIItem>();

        // Lookups are repeated on every bind, because a recycled row is rebound to a different
        // entry.
        mSearchUiItem.Icon = mItem.transform.Find("Icon_picture").gameObject;
        mSearchUiItem.IconLv = mItem.transform.Find("Icon_picture/Lbl_level").gameObject.GetComponent<UILabel>();
        mSearchUiItem.Info_a = mItem.transform.Find("Lbl_name").gameObject.GetComponent<UILabel>();
        mSearchUiItem.Info_b = mItem.transform.Find("Lbl_alliance").gameObject.GetComponent<UILabel>();
        mSearchUiItem.Info_c = mItem.transform.Find("Icon_Combat/lbl_num").gameObject.GetComponent<UILabel>();
        mSearchUiItem.markIcon = mItem.transform.Find("Icon_Combat").gameObject.GetComponent<UISprite>();
        mSearchUiItem.Button = mItem.transform.Find("Btn_view").gameObject.GetComponent<UIButton>();
        // The id is captured per bind, and the click handler is replaced with '=', so a recycled
        // row opens the player it currently shows.
        int pid = _searchPlayerInfoGroup[index].player_id;
		mItem.name = pid.ToString (); 
        UIEventListener.Get(mSearchUiItem.Button).onClick = () => {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_PlayerInfo, pid);
        };

        mSearchUiItem.ButtonLable = mItem.transform.Find("Btn_view/Label").gameObject.GetComponent<UILabel>();

        //赋值数据
        var info = _searchPlayerInfoGroup[index];
        int pVipLevel = 1; //VIP等级
        string pName = info.player_name;
        // When JsonTool reports the name as new, it carries vip_level and name. Otherwise the raw
        // name is shown and the VIP level stays 1.
        JsonTool json_tool = new JsonTool(info.player_name);
        if (json_tool.GetIsNew())
        {
            pVipLevel = int.Parse(json_tool.GetJsonValue("vip_level").ToString());
            // The decoded name is kept local, so later rebinds of this index decode the stored
            // entry again.
            pName = json_tool.GetJsonValue("name").ToString();
        }
        FGetTableValue.SetPlayerHeadIconGroup(mSearchUiItem.Icon.transform, "icon", info.player_icon, pVipLevel);
        mSearchUiItem.Inst();
       
        //赋值联盟外的信息
		string info_a, info_b;
        // With no alliance, the second line shows a localized placeholder. With one, the name gets
        // the tag prefix: tag "ABC" and name "Tom" give "(ABC)Tom".
        if (info.league_name == string.Empty)
        {
            info_a = pName;
            info_b = I18N.T("union_144") + ":" + I18N.T("player_guide_10");
        }
        else
        {
            info_a = "(" + info.league_tag + ")" + pName;
            info_b = I18N.T("union_144") + ":" + info.league_name;
        }

        // Combat power is turned into display text by StringExtend.ToPermil before it is shown.
        string CombatValue = StringExtend.ToPermil(info.player_power);
        mSearchUiItem.SetInfoShow(info_a, info_b, CombatValue );
        mSearchUiItem.IconLv.text = info.player_level.ToString();
    }

    //生成联盟元素
    void CreatLeagueEle()
    {
        // Same one-time build as the player rows: at most nine rows, and later pages only extend
        // maxIndex.
        if (_leagueItemGroup.Count <= 0)
        {
            int minCount = _searchLeagueInfoGroup.Count <= 9 ? _searchLeagueInfoGroup.Count : 9;
            for (int i = 0; i < minCount; i++)
            {
                Transform tem = UnityEngineExtends.InstantiateObj(_allianceItem.transform);
                tem.parent = _tabAllianceGrid.gameObject.transform;
                tem.localPosition = Vector3.zero;

                tem.localScale = Vector3.one;
                _leagueItemGroup.Add(tem);
                ShowLeagueInfo(tem, i);
            }
            _tabAllianceGrid.Reposition();
            // Rebinds recycled alliance rows. When the bound index equals Next_AlliceIndex - 1 and
            // IsLast_Allice is false, it shows the spinner and requests the next page with the
            // saved query.
            _mUiWrapTab2.onInitializeItem = (GameObject go, int index, int realIndex) =>
            {
                ShowLeagueInfo(go.transform, index);

                if (index == CommonMgr.Instance.Next_AlliceIndex - 1)
                {
                    if(CommonMgr.Instance.IsLast_Allice)
                    {
                        return;
                    }
                    AddLoadingUi();
                    TimerMgr.Instance.AddTimer(() =>
                    {
                        CommonMgr.Instance.ReqSerachPlayerAndLeague(_curTab, _saveStr, CommonMgr.Instance.Next_AlliceIndex, true);
                        return false;
                    }, 1, 0, 0);
                }
            };
            _mUiWrapTab2.ReStart();
        }

        _mUiWrapTab2.maxIndex = _searchLeagueInfoGroup.Count;
    }

    //联盟信息
    void ShowLeagueInfo(Transform mItem, int index)
    {
        SearchUIItem mSearchUiItem = mItem.GetComponent<SearchUIItem>();

        mSearchUiItem.Icon = mItem.transform.Find("FlagItem").gameObject;
        mSearchUiItem.Info_a = mItem.transform.Find("Lbl_name").gameObject.GetComponent<UILabel>();
        mSearchUiItem.Info_b = mItem.transform.Find("Lbl_alliance").gameObject.GetComponent<UILabel>();
        mSearchUiItem.Info_c = mItem.transform.Find("Icon_Combat/lbl_num").gameObject.GetComponent<UILabel>();
        mSearchUiItem.markIcon = mItem.transform.Find("Icon_Combat").gameObject.GetComponent<UISprite>();
        mSearchUiItem.Button = mItem.transform.Find("Btn_view").gameObject.GetComponent<UIButton>();
        int leagueId = _searchLeagueInfoGroup[index].league_id;
        // The search page is hidden rather than closed before the alliance page opens.
        UIEventListener.Get(mSearchUiItem.Button).onClick = () => {
            UIMgr.Instance.Hide(EUIPage.UI_Search);
            UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, leagueId);
        };
        mSearchUiItem.ButtonLable = mItem.transform.Find("Btn_view/Label").gameObject.GetComponent<UILabel>();

        //赋值数据
        var info = _searchLeagueInfoGroup[index];
        mSearchUiItem.Inst();

        //赋值联盟的内的信息
        string info_a = "(" + info.league_tag + ")" + info.league_name;
        // The leader name fills the localized format string.
        string info_b = string.Format(I18N.T("alliance_11"), info.leader_name);
        string CombatValue = StringExtend.ToPermil(info.league_power);
        mSearchUiItem.SetInfoShow(info_a, info_b, CombatValue);

        //赋值旗帜
        mSearchUiItem.Icon.AddComponent<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(info.league_flag), 3300);
    }

    //添加loading UI

    private Transform _mLoadingUi = null;
    /// <summary>
    /// Only one spinner exists at a time; a second request while one is shown returns here.
    /// </summary>
    void AddLoadingUi()
    {
        if (_mLoadingUi != null)
        {
            return;
        }

        Transform tem = UnityEngineExtends.InstantiateObj(_loadingUi);
        if (!tem)
        {
            return;
        }
        // Kept inactive while it is reparented and positioned, then shown at the final spot.
        tem.SetActive(false);
        float sitY = 0;
        if (_curTab == 1)
        {
            tem.transform.SetParent(_tabPlayerGrid.transform, false);
            // Placed one cell below the last loaded row: cellHeight 100 with Next_playerIndex 20
            // puts it at y = -2000.
            sitY = -_tabPlayerGrid.cellHeight * CommonMgr.Instance.Next_playerIndex;
        }
        if (_curTab == 2)
        {
            tem.transform.SetParent(_tabAllianceGrid.transform, false);
            sitY = -_tabAllianceGrid.cellHeight * CommonMgr.Instance.Next_AlliceIndex;
        }

        _mLoadingUi = tem;
        tem.transform.localPosition = new Vector3(0, sitY, 0);
        tem.SetActive(true);

    }

    void DestroyLoadingUi()
    {
        if (_mLoadingUi != null)
        {
            // Runs on every SearchInfo, and does nothing when no spinner was added.
            UnityEngineExtends.DestroyImmediateObj(_mLoadingUi);
            _mLoadingUi = null;
        }
    }

    void OnDrag(Transform go, Vector2 vec)
    {
        // Runs only on the alliance tab, and only once rows exist.
        if (_curTab == 2 && _leagueItemGroup.Count > 0)
        {
            if (_panelRight.transform.localPosition.y > 5)
            {
                // Converts the panel's scroll offset into rows scrolled past, with integer
                // division: y 250 and cellHeight 80 give 3.
                int index = (int)_panelRight.transform.localPosition.y / (int)_tabAllianceGrid.cellHeight;
                HideChildEffectBefore(index);

            }
            else
            {
                // At or near the top, -1 is passed instead of a row index.
                HideChildEffectBefore(-1);
            }
        }
    }

    void HideChildEffectBefore(int index)
    {
    }
}
#endregion
