/*
 * Shows the ranking menu screen. Open requests the "Ranking_ListUI" prefab from the "ui.ab"
 * bundle, and the loaded objects come back through onLoadRes. fillContent runs OnInit, which wires
 * seven category buttons and sets their localized labels. Each button asks RankingDataMgr for one
 * ranking type: four player rankings in the Mid list and three league rankings in the Bottom list.
 * Both the top return button and ClickReturnBack close the screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRankingMain : UIBase
{
    /// <summary>
    /// Must match the prefab's name inside the bundle.
    /// </summary>
    private readonly string UIAssetName = "Ranking_ListUI";
    public UIRankingMain(): base()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes is handed over as the callback, so the element lookups in OnInit depend on
        // this load.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(this.onLoadRes), "ui.ab", UIAssetName);
    }

     /// <summary>
     /// Passes the loaded objects straight to the base class without changes.
     /// </summary>
     protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }


    protected override void addEventListener()
    {
    }

    /// <summary>
    /// All wiring is done here, so the event hooks left empty have nothing to undo.
    /// </summary>
    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    /// <summary>
    /// Handlers are appended to each button's onClick list, so every call of OnInit adds one more
    /// request per click. Every path string must match the prefab hierarchy and changes with it.
    /// </summary>
    private void OnInit()
    {
        /// <summary>
        /// 上部分
        /// </summary>
        var itemPowerbtn = getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/Strength/Bg_bottom");
        // A click only requests data for its order type; showing the results is not done in this
        // class.
        itemPowerbtn.onClick.Add(new EventDelegate(delegate()
        {
            RankingDataMgr.Instance.Get_Ranking_Data(proto.new_message.OrederType.oreder_type_player_power);
        }));
        var itemPowetTitle = getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/Strength/Lbl");
        itemPowetTitle.text = I18N.T("rank_3");

        var itemLevelBtn = getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/CityLv/Bg_bottom");
        itemLevelBtn.onClick.Add(new EventDelegate(delegate()
        {
            RankingDataMgr.Instance.Get_Ranking_Data(proto.new_message.OrederType.oreder_type_castle_level);
        }));
        var itemLevelTitle = getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/CityLv/Lbl");
        itemLevelTitle.text = I18N.T("rank_4");

        var itemHeroLevelBtn = getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/HeroLv/Bg_bottom");
        itemHeroLevelBtn.onClick.Add(new EventDelegate(delegate()
        {
            RankingDataMgr.Instance.Get_Ranking_Data(proto.new_message.OrederType.oreder_type_hero_level);
        }));
        var itemHeroLevelTitle = getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/HeroLv/Lbl");
        itemHeroLevelTitle.text = I18N.T("rank_5");

        UIButton itemKillEnemyBtn = getElement<UIButton>("Mid/Drag_Panel/Panel/Grid/FightEnemy/Bg_bottom");
        itemKillEnemyBtn.onClick.Add(new EventDelegate(delegate()
        {
            RankingDataMgr.Instance.Get_Ranking_Data(proto.new_message.OrederType.oreder_type_kill_enemy);
        }));
        UILabel itemKillEnemyTitle = getElement<UILabel>("Mid/Drag_Panel/Panel/Grid/FightEnemy/Lbl");
        itemKillEnemyTitle.text = I18N.T("rank_6");

        /// <summary>
        /// 下部分
        /// </summary>
        var itemAPowerbtn = getElement<UIButton>("Bottom/Drag_Panel/Panel/Grid/AStrength/Bg_bottom");
        // The league section repeats the player pattern with league order types and labels.
        itemAPowerbtn.onClick.Add(new EventDelegate(delegate()
        {
            RankingDataMgr.Instance.Get_Ranking_Data(proto.new_message.OrederType.oreder_type_league_power);
        }));
        var itemAPowetTitle = getElement<UILabel>("Bottom/Drag_Panel/Panel/Grid/AStrength/Lbl");
        itemAPowetTitle.text = I18N.T("rank_8");

        var itemALevelBtn = getElement<UIButton>("Bottom/Drag_Panel/Panel/Grid/Alv/Bg_bottom");
        itemALevelBtn.onClick.Add(new EventDelegate(delegate()
        {
            RankingDataMgr.Instance.Get_Ranking_Data(proto.new_message.OrederType.oreder_type_league_level);
        }));
        var itemALevelTitle = getElement<UILabel>("Bottom/Drag_Panel/Panel/Grid/Alv/Lbl");
        itemALevelTitle.text = I18N.T("rank_9");

        UIButton itemAKillEnemyBtn = getElement<UIButton>("Bottom/Drag_Panel/Panel/Grid/AFightEnemy/Bg_bottom");
        itemAKillEnemyBtn.onClick.Add(new EventDelegate(delegate()
        {
            RankingDataMgr.Instance.Get_Ranking_Data(proto.new_message.OrederType.oreder_type_league_kill_enemy);
        }));
        UILabel itemAKillEnemyTitle = getElement<UILabel>("Bottom/Drag_Panel/Panel/Grid/AFightEnemy/Lbl");
        itemAKillEnemyTitle.text = I18N.T("rank_10");

        /// <summary>
        /// 顶部
        /// </summary>
        var itemReThome = getElement<UIButton>("Top/BuildFin/Btn_Return");
        // The return button and ClickReturnBack both end in Close.
        itemReThome.onClick.Add(new EventDelegate(Close));
        var itemTopTitle = getElement<UILabel>("Top/BuildFin/lbl_Title");
        itemTopTitle.text = I18N.T("rank_1");

        var itemMidTitle = getElement<UILabel>("Mid/Top/Lbl");
        itemMidTitle.text = I18N.T("rank_2");

        var itemBottomTitle = getElement<UILabel>("Bottom/Top/Lbl");
        itemBottomTitle.text = I18N.T("rank_7");


    }

    /// <summary>
    /// Back navigation closes this screen the same way as the return button.
    /// </summary>
    public override void ClickReturnBack()
    {
        Close();
    }
}
