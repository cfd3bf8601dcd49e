/*
 * Shows a ranking list window. Open asks the asset manager for the ranking prefab with onLoadRes
 * as the callback, and fillContent reads the RankingDatas argument to fill the header, the
 * viewer's own rank line and the rows. Up to 13 rows are cloned from a template into a grid. A
 * UIWrapContent on the same grid then refills recycled rows by data index through FillRankingData,
 * which hands off to CreateMsg. The title, the viewer line and each row branch first on
 * rankingType (None or WorldBoss) and, for None, on RankingDataMgr.Instance.SelectOrederType, so
 * the three switches must stay in step when a ranking kind is added. Flag effects gathered while
 * rows are built are switched on 0.2 seconds later.
 */
using System.Collections.Generic;
using DG.Tweening;
using Object = UnityEngine.Object;
using proto.new_message;
using UnityEngine;

public class UIRankingDetails : UIBase
{
    /// <summary>
    /// Template row; CreateItem clones it once per created row and parents each clone to the grid.
    /// </summary>
    private Transform _item;
    private Transform _iconQ;
    private UIGrid _itemGrid;
    private UIWrapContent _mUiWrapTab;
    /// <summary>
    /// Argument data: the full entry list, the viewer's rank (myRanking, where zero or below is
    /// treated as unranked) and the ranking kind.
    /// </summary>
    private RankingDatas _rankingDatas;
    private UILabel _myNum;
    /// <summary>
    /// Effect children of each created row's flag, filled by CreateItem and switched on by
    /// ShowFlagsEffect after the delay.
    /// </summary>
    private List<Transform> _flagsEffect;

    public UIRankingDetails()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(this.onLoadRes, "ui.ab", new string[]
        {
            "Rankingsub_interface"
        });
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    protected override void fillContent()
    {
        // A fresh list on every fill, so ShowFlagsEffect only touches effects from the rows built
        // in this pass.
        _flagsEffect = new List<Transform>();
        _rankingDatas = GetArgData<RankingDatas>();
        UIButton button = this.getElement<UIButton>("Top/BuildFin/Btn_Return");
        SetButtonClickEvent(button, CloseWindow);
        _iconQ = this.getChild("Top/Top_my/Icon?");
        UILabel title = this.getElement<UILabel>("Top/BuildFin/lbl_Title");
        // CreateTitle reads _rankingDatas, so it must run after the argument is read; it also
        // writes the Lbl_power column header as a side effect.
        title.text = CreateTitle();

        _item = this.getElement<Transform>("Mid/Darg_Panel/Item");
        _itemGrid = this.getElement<UIGrid>("Mid/Darg_Panel/Panel/Grid");
        _myNum = this.getElement<UILabel>("Top/Top_my/Lbl_num");

        var myLbl = this.getElement<UILabel>("Top/Top_my/Lbl_des");
        myLbl.text = I18N.T("rank_13");

        UILabel battle = this.getElement<UILabel>("Top/Title/Lbl_name");
        battle.text = I18N.T("hero_attribute_6");

        // The wrap content sits on the grid itself, so it recycles the same row objects CreateItem
        // adds.
        _mUiWrapTab = _itemGrid.GetComponent<UIWrapContent>();
        // ShowMyTitle writes _myNum, which is only assigned a few lines above.
        ShowMyTitle();
        CreateItem();
        // The handler gets the press state, so the tip shows while the icon is held and hides on
        // release.
        SetButtonPressEvent(_iconQ.gameObject, ShowTip);
        // Invoke looks the method up by its name string, so renaming ShowFlagsEffect would stop
        // the effects from ever appearing without a compile error.
        base.Invoke("ShowFlagsEffect", 0.2f);
    }

    private void ShowFlagsEffect()
    {
        if (_flagsEffect.Count > 0)
        {
            for (int i = 0; i < _flagsEffect.Count; i++)
            {
                _flagsEffect[i].SetActive(true);
            }
        }
    }

    private void CloseWindow()
    {
		// Both the back button and ClickReturnBack route through here, so the world boss model
		// event is raised on every close path, before the window closes.
		EventSysteam.Raise_OnShowWorldBossModel();
        Close();
    }

    private void ShowTip(GameObject go, bool pressed)
    {
        // The tip is placed at a fixed screen position, not next to the icon.
        UIMgr.Instance.ExplainTips(I18N.T("rank_24"), pressed, new Vector2(119, 445));
    }

    private void CreateItem()
    {
        // Caps created rows at 13: 50 entries give 13 rows and 5 entries give 5; the wrap content
        // reuses these rows for the rest.
        int count = _rankingDatas.rankingDatas.Count <= 13 ? _rankingDatas.rankingDatas.Count : 13;
        for (int i = 0; i < count; i++)
        {
            Transform itemModle = _item.InstantiateObj();
            // A clone that fails to instantiate is skipped, so it gets no data and adds no effect.
            if (itemModle)
            {
                // Rows are named by 1-based rank, "1" through at most "13".
                itemModle.name = (i + 1).ToString();
                itemModle.SetParent(_itemGrid.transform, false);
                FillRankingData(itemModle, _rankingDatas.rankingDatas[i], i + 1);
                // Same path that CreateMsg reaches through flag, FlagItem and Effect.
                Transform effect = itemModle.FindChild("flag/FlagItem/Effect");
                _flagsEffect.Add(effect);
            }
        }
        _itemGrid.Reposition();
        // Called when the wrap content recycles a row; index is the data index and the rank is
        // index + 1, so index 20 fills the rank 21 entry.
        _mUiWrapTab.onInitializeItem = (o, index, lastIndex) =>
        {
            FillRankingData(o.transform, _rankingDatas.rankingDatas[index], index + 1);
        };
        _mUiWrapTab.ReStart();
        _mUiWrapTab.cellHeight = _itemGrid.cellHeight;
        // maxIndex takes the full entry count, not the number of created rows, so scrolling can
        // reach entries past the first 13.
        _mUiWrapTab.maxIndex = _rankingDatas.rankingDatas.Count;
    }

    /// <summary>
    /// rangking is the 1-based position in the list.
    /// </summary>
    private void FillRankingData(Transform itemModle, RankingData data, int rangking)
    {
        var num = this.getElement<UILabel>(itemModle.transform, "ranking");
        var num1 = this.getElement<UISprite>(itemModle.transform, "rankingIcon");
        // Ranks 1 to 3 show a sprite ("Ranking1" to "Ranking3") instead of a number; rank 4 and
        // beyond show the number label.
        num.gameObject.SetActive(rangking > 3);
        num1.gameObject.SetActive(rangking <= 3);
        num.text = rangking.ToString();
        var bg = this.getElement<UISprite>(itemModle.transform, "BG_kuang");
        // Highlights the row whose rank equals the viewer's rank; with myRanking at zero or below,
        // no row matches.
        bg.gameObject.SetActive(rangking == _rankingDatas.myRanking);
        // Set for every rank, but only visible for ranks 1 to 3.
        num1.spriteName = string.Format("Ranking{0}", rangking);

        var lvNum = this.getElement<UILabel>(itemModle.transform, "Lbl_num");
        // N0 adds group separators and no decimals, so 1234567 shows as "1,234,567" under an
        // English culture.
        lvNum.text = string.Format("{0:N0}", data.scores);

        CreateMsg(itemModle, data);
    }

    /// <summary>
    /// Returns the window title and also sets the score column header; cases that leave lbl1 unset
    /// keep whatever text the label already had.
    /// </summary>
    private string CreateTitle()
    {
        var lbl1 = this.getElement<UILabel>("Top/Title/Lbl_power");
        string title = string.Empty;
        // A rankingType that is neither None nor WorldBoss returns an empty title.
        if (_rankingDatas.rankingType == RankType.None)
        {
            switch (RankingDataMgr.Instance.SelectOrederType)
            {
                case OrederType.oreder_type_player_power:
                    title = I18N.T("rank_3");
                    lbl1.text = I18N.T("rank_18");
                    break;
                case OrederType.oreder_type_hero_level:
                    title = I18N.T("rank_5");
                    lbl1.text = I18N.T("rank_20");
                    break;
                case OrederType.oreder_type_castle_level:
                    title = I18N.T("rank_4");
                    lbl1.text = I18N.T("rank_19");
                    break;
                case OrederType.oreder_type_kill_enemy:
                    title = I18N.T("rank_6");
                    lbl1.text = I18N.T("rank_21");
                    break;
                case OrederType.oreder_type_kill_monster:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_destroy_tribe:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_destroy_castle:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_fight_win:
                    title = I18N.T("rank_3");
                    break;
                case OrederType.oreder_type_league_power:
                    title = I18N.T("rank_8");
                    lbl1.text = I18N.T("rank_22");
                    break;
                case OrederType.oreder_type_league_level:
                    title = I18N.T("rank_9");
                    lbl1.text = I18N.T("rank_23");
                    break;
                case OrederType.oreder_type_league_kill_enemy:
                    title = I18N.T("rank_10");
                    lbl1.text = I18N.T("rank_21");
                    break;
                case OrederType.oreder_type_global_league_end:
                    title = I18N.T("rank_3");
                    break;
            }
        }
        else if (_rankingDatas.rankingType == RankType.WorldBoss)
        {
            // Hides the tip icon whose press handler fillContent wires.
            getChild("Top/Top_my/Icon?").gameObject.SetActive(false);
            title = I18N.T("world_boss_13");
            lbl1.text = I18N.T("world_boss_14");
        }
        return title;
    }

    /// <summary>
    /// Picks which of three visuals a row shows (player head icon, city icon or league flag) and
    /// fills its two text lines by ranking kind.
    /// </summary>
    private void CreateMsg(Transform itemModle, RankingData data)
    {
        var lbl = this.getElement<UILabel>(itemModle.transform, "Lbl_name");
        var lbl1 = this.getElement<UILabel>(itemModle.transform, "Lbl_Alliance");
        var icon = this.getElement<UISprite>(itemModle.transform, "Icon_pecture");
        var iconCity = this.getElement<UISprite>(itemModle.transform, "Icon_city");
        var flag = this.getElement<Transform>(itemModle.transform, "flag");
        var league = this.getElement<Transform>(flag, "FlagItem");
        var flagsEffect = this.getElement<Transform>(league, "Effect");
        var TmpIcon = this.getElement<Transform>(itemModle.transform, "Icon_pecture");

        if (_rankingDatas.rankingType == RankType.None)
        {
            switch (RankingDataMgr.Instance.SelectOrederType)
            {
                case OrederType.oreder_type_player_power:
                case OrederType.oreder_type_kill_enemy:
                case OrederType.oreder_type_kill_monster:
                case OrederType.oreder_type_destroy_tribe:
                case OrederType.oreder_type_destroy_castle:
                case OrederType.oreder_type_fight_win:
                    iconCity.gameObject.SetActive(false);
                    flag.gameObject.SetActive(false);
                    icon.gameObject.SetActive(true);
                    // Player kinds build the head icon group from the icon id and VIP level.
                    FGetTableValue.SetPlayerHeadIconGroup(icon.transform, "icon", data.playerIcon, data.viplv);
                    // Assigning with = replaces any earlier handler, so a recycled row opens only
                    // its current player.
                    UIEventListener.Get(TmpIcon).onClick = () =>
                    {
                        UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo, data.playerID);
                    };
                    // Prefixes the league tag in brackets when the player has a league name: tag
                    // "ABC" and name "Bob" give "(ABC)Bob".
                    lbl.text = string.Format("{0}{1}", !string.IsNullOrEmpty(data.leagueName) ? string.Format("({0})", data.legueTag) : string.Empty, data.playerName);
                    lbl1.text = string.Format(I18N.T("rank_11"), data.leagueName);
                    // The league line hides for players with no league name.
                    lbl1.gameObject.SetActive(!string.IsNullOrEmpty(data.leagueName));
                    break;
                case OrederType.oreder_type_hero_level:
                    iconCity.gameObject.SetActive(false);
                    flag.gameObject.SetActive(false);
                    icon.gameObject.SetActive(true);
                    // Hero rows show the hero icon from playerIcon, the hero name on the main line
                    // and the owner on the second line.
                    icon.spriteName = HeroMgr.Instance.ShowHeroIcon(data.playerIcon, 1);
                    lbl1.text = string.Format("{0}{1}", !string.IsNullOrEmpty(data.leagueName) ? string.Format("({0})", data.legueTag) : string.Empty, data.playerName);
                    lbl.text = data.heroName;
                    break;
                case OrederType.oreder_type_castle_level:
                    iconCity.gameObject.SetActive(true);
                    // For city rankings the score is the city level, used as the key into the city
                    // level table to fetch the icon.
                    iconCity.spriteName = ConfigMgr.Instance.getValue((int)data.scores, "icon", "city_level");
                    flag.gameObject.SetActive(false);
                    icon.gameObject.SetActive(false);
                    lbl1.text = string.Format("{0}{1}", !string.IsNullOrEmpty(data.leagueName) ? string.Format("({0})", data.legueTag) : string.Empty, data.playerName);
                    lbl.text = data.cityName;
                    break;
                case OrederType.oreder_type_league_power:
                case OrederType.oreder_type_league_level:
                case OrederType.oreder_type_league_kill_enemy:
                case OrederType.oreder_type_global_league_end:
                    iconCity.gameObject.SetActive(false);
                    flag.gameObject.SetActive(true);
                    icon.gameObject.SetActive(false);
                    flag.GetComponentInChildren<LeagueFlag_Item>().InitFields(new LeagueFlagInfo(data.leagueFlagInfo), 3300);
                    lbl.text = data.leagueName;
                    lbl1.text = string.Format(I18N.T("rank_12"), data.playerName);
                    // League rows open the alliance page from a click on the row background rather
                    // than on an icon.
                    Transform flodId = this.getElement<Transform>(itemModle.transform, "BG");
                    UIEventListener.Get(flodId).onClick = () =>
                    {
                        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, data.legueID);
                    };
                    break;
            }
        }
        else if (_rankingDatas.rankingType == RankType.WorldBoss)
        {
            iconCity.gameObject.SetActive(false);
            flag.gameObject.SetActive(false);
            icon.gameObject.SetActive(true);
            // World boss rows take the avatar sprite straight from the player avatar table and
            // wire no click handler.
            icon.spriteName = FGetTableValue.Get_Player_Avatar_Info(data.playerIcon, "icon");
            lbl.text = string.Format("{0}{1}", !string.IsNullOrEmpty(data.leagueName) ? string.Format("({0})", data.legueTag) : string.Empty, data.playerName);
            lbl1.text = string.Format(I18N.T("rank_11"), data.leagueName);
            lbl1.gameObject.SetActive(!string.IsNullOrEmpty(data.leagueName));
        }
    }

    /// <summary>
    /// Sets the viewer's rank number and the description line, whose text depends on whether the
    /// viewer is ranked and on the ranking kind.
    /// </summary>
    private void ShowMyTitle()
    {
        var result = this.getElement<UILabel>("Top/Top_my/Lbl_des");
        result.gameObject.SetActive(true);
        _myNum.text = _rankingDatas.myRanking.ToString();
        // Unranked viewers get the union_120 text, and the next step hides their number; later
        // branches may overwrite this text.
        if (_rankingDatas.myRanking <= 0)
        {
            result.text = I18N.T("union_120");
        }
        _myNum.gameObject.SetActive(_rankingDatas.myRanking > 0);
        // The switch runs only for the server rankings, whose kind SelectOrederType names. The world
        // boss check below sets rank_13 for its ranking.
        if (_rankingDatas.rankingType == RankType.None)
        {
            switch (RankingDataMgr.Instance.SelectOrederType)
            {
                case OrederType.oreder_type_player_power:
                case OrederType.oreder_type_kill_enemy:
                case OrederType.oreder_type_kill_monster:
                case OrederType.oreder_type_destroy_tribe:
                case OrederType.oreder_type_destroy_castle:
                case OrederType.oreder_type_fight_win:
                    // Player kinds change the text only when ranked, so unranked viewers keep
                    // union_120.
                    if (_rankingDatas.myRanking > 0)
                    {
                        result.text = I18N.T("rank_13");
                    }
                    break;
                case OrederType.oreder_type_hero_level:
                    // Hero rankings overwrite the text even for unranked viewers, though their
                    // number stays hidden.
                    result.text = I18N.T("rank_14");
                    break;
                case OrederType.oreder_type_castle_level:
                    if (_rankingDatas.myRanking > 0)
                    {
                        result.text = I18N.T("rank_15");
                    }
                    break;
                case OrederType.oreder_type_league_power:
                case OrederType.oreder_type_league_level:
                case OrederType.oreder_type_league_kill_enemy:
                case OrederType.oreder_type_global_league_end:
                    // In a league and ranked gives rank_17; in a league but unranked keeps
                    // union_120.
                    if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID > 0 && _rankingDatas.myRanking > 0)
                    {
                        result.text = I18N.T("rank_17");
                    }

                    // No league at all gives rank_16 whatever myRanking holds.
                    if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID <= 0)
                    {
                        result.text = I18N.T("rank_16");
                    }
                    break;
            }
        }
        if (_rankingDatas.rankingType == RankType.WorldBoss)
        {
            // Applied even when unranked, replacing union_120.
            result.text = I18N.T("rank_13");
        }
    }
}
