/*
 * Shows the hero list screen. Opening loads the HeroListUI asset; fillContent then resolves the
 * widgets, fills the player header and the hero energy bar, and asks the server for heroes. Each
 * OnHeroListChanged event rebuilds the whole list in CreatHeroItem: one foldable tab per castle in
 * HeroGroupForCity, stacked downward, each filled with a row cloned per hero according to
 * heroState. An optional city-level tip row is added after that. The Hero_Item_Noraml and
 * Hero_Item_Prison children act as the templates for these rows, and addEventListener
 * subscriptions are undone in removeEventListener.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// 英雄列表界面
/// </summary>
public class UIHeroList : UIBase
{
    #region 英雄列表

    /// <summary>
    ///英雄在城内时显示的item
    /// </summary>
    private HrItem_noraml _itemtypeN;

    /// <summary>
    /// 英雄被囚禁时显示的item
    /// </summary>
    private Transform _itemtypeC;

    /// <summary>
    /// Owns the tab list: TabGridParent holds the tab clones, and TabGroup holds their FoldTabs
    /// components.
    /// </summary>
    private FoldWidget _mFoldwidget;
    /// <summary>
    /// The UIGrid child that serves as the template for each city tab.
    /// </summary>
    private Transform _foldTabs;

    //玩家头像和等级
    private UISprite _sprHead;

    private UILabel _lblPlayerName;
    private UILabel _lblPower;
    private UILabel _lblRalvilorId;
    private UILabel _lblKill;
    private UILabel _lblSign;

    #endregion 英雄列表

    #region 重载的方法

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the "HeroListUI" asset from the "ui.ab" bundle and passes it to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "HeroListUI");
    }

    public override void ClickReturnBack()
    {
        // The back action does the same as the close button.
        Btn_CloseUIPanel();
    }

    #endregion 重载的方法

    #region event

    protected override void addEventListener()
    {
        base.addEventListener();
        EventSysteam.PlayerHeadIcoMsg += UpPlayerHeadIco;
        EventSysteam.OnHeroListChanged += OnHeroListChanged;
        // This event carries an int; OnRefresh_VIPInfo acts only when it is 0.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_MainMenuRefresh, OnRefresh_VIPInfo);
    }

    /// <summary>
    /// 玩家界面,修改名字
    /// </summary>
    private void EditPlayerName()
    {
        UIMgr.Instance.Open(EUIPage.UI_Use_Item_ReName);
    }

    protected override void fillContent()
    {
        //返回按钮
        var btnReturn = getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(btnReturn, Btn_CloseUIPanel);

        _lblPlayerName = getElement<UILabel>("playerTop/lbl_Name");
        _lblPower = getElement<UILabel>("playerTop/lbl_Power");
        _lblRalvilorId = getElement<UILabel>("playerTop/lbl_King");
        _lblKill = getElement<UILabel>("playerTop/lbl_Kill");

        //签名
        _lblSign = getElement<UILabel>("playerTop/SignView/lbl_Sign");

        UIButton btn_ChangeName = getElement<UIButton>("playerTop/btn_ChangeName");
        SetButtonClickEvent(btn_ChangeName, EditPlayerName);

        //FoldWidget 初始化
        _foldTabs = getChild("UIGrid");
        // The FoldWidget sits on the template's parent. Its ScrollView child becomes the container
        // for the cloned tabs.
        _mFoldwidget = _foldTabs.parent.GetComponent<FoldWidget>();
        _mFoldwidget.TabGridParent = _mFoldwidget.transform.FindChild("ScrollView");

        _itemtypeN = getElement<HrItem_noraml>("Hero_Item_Noraml");
        _itemtypeC = getChild("Hero_Item_Prison");
        // Disables the equipment button on the template that normal hero rows and tip rows are
        // cloned from.
        SetButtonDisable(_itemtypeN.CheakArmesButton.GetComponent<UIButton>());

        UILabel title = getElement<UILabel>("Top/Bg/lbl_Title");
        title.text = I18N.T("hero_1");

        OnSetTopInfo();
        Init_GressBarItem();

        // Sent last, after _mFoldwidget, _foldTabs and both templates are set, because
        // CreatHeroItem depends on all of them.
        HeroMgr.Instance.Send_c2s_get_hero_request();
    }

    protected override void removeEventListener()
    {
        EventSysteam.PlayerHeadIcoMsg -= UpPlayerHeadIco;
        EventSysteam.OnHeroListChanged -= OnHeroListChanged;
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_MainMenuRefresh, OnRefresh_VIPInfo);
    }

    /// <summary>
    /// 英雄头像，名字，等级等属性发生了改变
    /// </summary>
    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);
        UserGameDataAtt att = context.Att;
        // Only a change of user name refreshes the header.
        if (att != UserGameDataAtt.UserName)
        {
            return;
        }
        Role_Rename();
    }

    #region 精力

    private void Init_GressBarItem()
    {
        //进度条顿的实现
        Transform mProgressBar = getChild("ProgressBarItem");
        // Fraction of hero energy stored, for example 30 of 120 gives 0.25. Clamp01 keeps the
        // slider within 0..1, so 150 of 120 shows as full.
        float valNum = DataMgr.Instance.UserData.HeroPoint.CurrentNum * 1f / DataMgr.Instance.UserData.HeroPoint.StoreNum;
        float valPercent = Mathf.Clamp01(valNum);
        mProgressBar.GetComponent<UISlider>().value = valPercent;
        // N0 adds group separators and drops decimals, for example "1,500/2,000".
        mProgressBar.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0:N0}/{1:N0}", DataMgr.Instance.UserData.HeroPoint.CurrentNum, DataMgr.Instance.UserData.HeroPoint.StoreNum);
        UIButton btn = mProgressBar.FindChild("Add").GetComponent<UIButton>();
        SetButtonClickEvent(btn, On_Add_Energy);
    }

    private void On_Add_Energy()
    {
        // Closes this list before opening the speed-up screen for the "res_7" resource, and resets
        // UIHeroChangeCommon.defaultHeroID to 0.
        Close();
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataOnlyUse("res_7"));
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    #endregion 精力

    /// <summary>
    /// 设置顶部信息
    /// </summary>
    private void OnSetTopInfo()
    {
        Transform trTopInfo = getChild("playerTop");
        UserGameData user = DataMgr.Instance.UserData;

        // The VIP badge is hidden when the header is set up.
        getChild(trTopInfo, "VIP").SetActive(false);
        _sprHead = getElement<UISprite>(trTopInfo, "spr_Head");
        _sprHead.spriteName = UnityEngine.FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");
        UISprite HeadBox = getElement<UISprite>(_sprHead.transform, "player_box");
        if (HeadBox)
        {
            // The avatar frame sprite comes from the "vip" config table, keyed by VIP level.
            HeadBox.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
        }
        UIEventListener.Get(_sprHead.gameObject).onClick = ShowHeadIcoPop;
        getElement<UILabel>(trTopInfo, @"Level/lbl_Num").text = user.Level.ToString();
        Role_Rename();
        UIUsefulTool.DisposeLabelClamp(_lblPlayerName);
        // Produces the localized UID caption, a colon and the user's UID.
        _lblRalvilorId.text = string.Format(string.Format("{0}:{1}", I18N.T("UID"), user.UID));
        UIUsefulTool.DisposeLabelClamp(_lblRalvilorId);
        // Power is formatted with N0 and then inserted into the localized "player_info_2"
        // template; kills are handled the same way.
        _lblPower.text = string.Format(I18N.T("player_info_2"), string.Format("{0:N0}", user.Power));
        UIUsefulTool.DisposeLabelClamp(_lblPower);
        _lblKill.text = string.Format(I18N.T("player_info_3"), user.KillNum.ToString("N0"));
        UIUsefulTool.DisposeLabelClamp(_lblKill);
        // The signature passes through the sensitive-word filter before it is shown.
        _lblSign.text = UIUsefulTool.FilterSensitiveWord(user.Sign);
    }

    private void OnRefresh_VIPInfo(CoreEvent<int> e)
    {
        int type = e.Data;
        if (type != 0)
        {
            return;
        }
        RefreshVip();
    }

    /// <summary>
    /// 刷新：vip
    /// </summary>
    private void RefreshVip()
    {
        Transform trTopInfo = getChild("playerTop");

        getElement<UISprite>(trTopInfo, "VIP").color = Color.white;
        // The badge is reset to white first, then blackened when VipTime is zero or less, so a
        // renewed VIP goes back to white.
        if (DataMgr.Instance.UserData.VipTime <= 0)
        {
            getElement<UISprite>(trTopInfo, "VIP").color = Color.black;
        }
        getElement<UILabel>(trTopInfo, "VIP/lbl_Num").text = DataMgr.Instance.UserData.VipLv.ToString();
    }

    private void ShowHeadIcoPop()
    {
        UIMgr.Instance.Open(EUIPage.UI_Player_Head_Pop);
    }

    /// <summary>
    /// 更新头像
    /// </summary>
    private void UpPlayerHeadIco()
    {
        string iconName = UnityEngine.FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");
        _sprHead.spriteName = iconName;
    }

    /// <summary>
    /// 名字
    /// </summary>
    private void Role_Rename()
    {
        // A LeagueID of 0 shows the bare name; otherwise the league tag is put in front, for
        // example "(ABC)Name". Both cases then get "#" and CKingID appended, giving "(ABC)Name#7".
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID == 0)
        {
            _lblPlayerName.text = DataMgr.Instance.UserData.UserName;
        }
        else
        {
            _lblPlayerName.text = string.Format("({0}){1}", DataMgr.Instance.UserData.LeagueTag, DataMgr.Instance.UserData.UserName);
        }
        _lblPlayerName.text += string.Format("#{0}", DataMgr.CKingID);
    }

    #endregion event

    #region 进入前往的相关函数

    /// <summary>
    /// 英雄变化时更新列表
    /// </summary>
    private void OnHeroListChanged()
    {
        CreatHeroItem();
    }

    private void CreatHeroItem()
    {
        // The old tabs and TabGroup entries are removed before rebuilding, so repeated events do
        // not pile up duplicates.
        _mFoldwidget.TabGridParent.RemoveAllChildImmediate(0);
        _mFoldwidget.TabGroup.Clear();

        int NowTabCount = 0;
        // Maps each castle to its tab for the tip pass that runs after all tabs exist.
        Dictionary<UserCastleInfo, Transform> citys = new Dictionary<UserCastleInfo, Transform>();
        //这里的脚本都是按照脚本内容写的，不要修改顺序
        foreach (var i in HeroMgr.Instance.HeroGroupForCity)
        {
            //Tab (Clone)
            Transform FoldTab = _foldTabs.InstantiateObj();
            if (!FoldTab)
            {
                Log.ETag("hero", "FoldTabs ins fail");
                // A failed clone is logged and that castle is skipped.
                continue;
            }
            FoldTab.parent = _mFoldwidget.TabGridParent;
            FoldTab.localScale = Vector3.one;

            UserCastleInfo info = DataMgr.Instance.GetCastleInfoByGuid(i.Key);
            if (info == null)
            {
                Log.ETag(GetType().Name, "找不到城堡信息,城堡id:{0}", i.Key);
                // A castle ID with no castle info is logged and skipped, and NowTabCount is not
                // advanced for it.
                continue;
            }
            HeroListTabInfo tinfo = FoldTab.GetComponent<HeroListTabInfo>();
            tinfo.CityName.text = info.Name;
            citys[info] = FoldTab;
            int curNum = 0;
            // Counts heroes with heroState 1 against all heroes in the castle; 2 of 5 displays as
            // "2" followed by "/5".
            for (int j = 0; j < i.Value.Count; j++)
            {
                if (i.Value[j].heroState == 1)
                {
                    curNum++;
                }
            }
            tinfo.HeroCurNum.text = curNum.ToString();
            string maxHeroNumStr = "/" + i.Value.Count;
            tinfo.HeroMaxNum.text = maxHeroNumStr;
            float FoldPositionY;
            if (NowTabCount == 0)
            {
                FoldPositionY = _mFoldwidget.FristTab_Y;
            }
            else
            {
                // Each tab sits TabWide lower than the one before. With FristTab_Y 0 and TabWide
                // 80, the third tab (count 2) lands at -160; the first branch gives the same
                // result as this formula.
                FoldPositionY = _mFoldwidget.FristTab_Y - _mFoldwidget.TabWide * NowTabCount;
            }
            FoldTab.localPosition = new Vector3(0, FoldPositionY, 0);
            _mFoldwidget.TabGroup.Add(FoldTab.GetComponent<FoldTabs>());
            List<HeroInfo> TabList = i.Value;
            CreatHeroItem(TabList, FoldTab);
            NowTabCount++;
        }
        //添加满员提示信息
        foreach (var c in citys)
        {
            // The tip text key comes from the "city_level" config, keyed by castle level; an empty
            // key adds no tip row.
            string str = ConfigMgr.Instance.getValue(c.Key.Level, "hero_tips", "city_level");
            if (string.IsNullOrEmpty(str))
                continue;
            Transform tipItem = _itemtypeN.transform.InstantiateObj();
            if (tipItem)
            {
                tipItem.SetParent(c.Value, false);
                // The tip row is a clone of the normal template with the hero area hidden and only
                // the tips text shown.
                tipItem.Find("heroTop").gameObject.SetActive(false);
                tipItem.Find("tips").gameObject.SetActive(true);

                var label = this.getElement<UILabel>(tipItem, "tips/lab");
                label.text = I18N.T(str);
            }
        }
        // Called once, after every tab and row has been added.
        FoldWidget.De_UpdataItem();
    }

    /// <summary>
    /// 城堡建英雄列表
    /// </summary>
    /// <param name="alone"></param>
    /// <param name="mUiGrid"></param>
    private void CreatHeroItem(List<HeroInfo> alone, Transform mUiGrid)
    {
        int mHeroGroupCount = 0;
        foreach (var mHero in alone)
        {
            Transform mObj;
            // States 1, 2 and 5 use the normal row, and states 3 and 7 use the prison row. Any
            // other state gets no row and is not counted in the naming.
            if (mHero.heroState == 1 || mHero.heroState == 2 || mHero.heroState == 5)
            {
                mObj = _itemtypeN.transform.InstantiateObj();
                UIUsefulTool.SetGridChild(mObj, mUiGrid.transform, true);
                SetNoramlItemInfo(mObj, mHero);
            }
            else if (mHero.heroState == 3 || mHero.heroState == 7)
            {
                mObj = _itemtypeC.InstantiateObj();
                UIUsefulTool.SetGridChild(mObj, mUiGrid.transform, true);
                SetCapturedItemInfo(mObj, mHero);
            }
            else
            {
                mObj = null;
            }

            // Created rows are named "1", "2", … in creation order.
            if (mObj) mObj.name = (++mHeroGroupCount).ToString();
        }

        // Asks the UIGrid to lay out its new children again.
        mUiGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 设置英雄正常状态下信息
    /// </summary>
    /// <param name="mItem"></param>
    /// <param name="hero"></param>
    private void SetNoramlItemInfo(Transform mItem, HeroInfo hero)
    {
        HrItem_noraml NoramlItem = mItem.GetComponent<HrItem_noraml>();
        // The tips child is hidden because the same template is also used for tip rows.
        mItem.transform.Find("tips").gameObject.SetActive(false);
        NoramlItem.CityID = hero.heroCity;
        NoramlItem.HeroID = (int)hero.heroID;
        NoramlItem.SelfName = hero.heroName;

        //三国志
        string getJobName = JobDataMgr.Instance.GetHeroJobs((int)hero.heroID);
        if (!string.IsNullOrEmpty(getJobName))
        {
            // The job name is shortened to 20 with "...". An empty name leaves the default title
            // set in Awake.
            NoramlItem.CoatofarmsLable.text = UnityEngineExtends.GetStr(getJobName, 20, "...");
        }
        string pos = HeroMgr.Instance.GetPosByState(hero);
        // Coordinates are shown only when GetPosByState returns text.
        NoramlItem.SetLableShowInfo(hero.heroName, HeroMgr.Instance.GetStateStrByState(hero.heroState), pos, !string.IsNullOrEmpty(pos));
        // Indexed directly, so skillGroupByHeroID must already contain an entry for this hero.
        NoramlItem.ShowSkillIcon(HeroMgr.Instance.skillGroupByHeroID[(int)hero.heroID]);
        NoramlItem.HeroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(hero.heroFace);
        NoramlItem.HeroLv.text = hero.heroLevel.ToString();
    }

    /// <summary>
    /// 设置英雄被囚禁信息
    /// </summary>
    /// <param name="mItem"></param>
    /// <param name="hero"></param>
    private void SetCapturedItemInfo(Transform mItem, HeroInfo hero)
    {
        // The prison row gets its HrItem_Prison component at runtime and is filled by Init.
        HrItem_Prison item = mItem.gameObject.AddComponent<HrItem_Prison>();
        item.Init(hero);
    }

    /// <summary>
    /// 关闭当前面板
    /// </summary>
    public void Btn_CloseUIPanel()
    {
        Close();
        // The flag is cleared when set; if the list was opened from player info, that screen is
        // shown again after closing.
        if (HeroMgr.Instance.IsMainMoreIn) HeroMgr.Instance.IsMainMoreIn = false;
        if (HeroMgr.Instance.IsPlayerInfoIn)
        {
            HeroMgr.Instance.IsPlayerInfoIn = false;
            UIMgr.Instance.Show(EUIPage.UI_PlayerInfo);
        }
    }

    #endregion 进入前往的相关函数
}
