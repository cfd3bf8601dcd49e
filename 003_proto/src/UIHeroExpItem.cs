/*
 * Shows the level-up page for HeroMgr's current hero: an exp bar measured against the hero_level
 * table, the user's gold, and a grid of items filtered by the hero's id. Open loads the
 * HeroExpItemUI prefab from ui.ab. The overridden hooks find the widgets, fill the grid and bar,
 * and subscribe to exp, gold and item events, which refresh the page until removeEventListener
 * drops them. Leaving reopens the hero detail page and requests its data again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using proto.new_message;

public class UIHeroExpItem : UIBase
{
    #region 控件
    private Transform BackButton;
    private UILabel UITitle;
    private UIProgressBar expProgressBar;
    private UILabel  Label;
    private UISprite HeadPic;
    private UILabel lblName;
    private UILabel lblLevel;


    private UILabel goldLabel;

    private UIGrid ItemParent;
    #endregion
    private readonly string UIAssetName = "HeroExpItemUI";


    public UIHeroExpItem()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(
            onLoadRes), "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {

        EventSysteam.UpdateHeroEXP += this.UpdateHeroEXPFunc;
        EventSysteam.UpdateUserGold += this.ShowGold;
        EventSysteam.NotifyItem += CheckIsHaveItem;

    }

    protected override void fillContent()
    {
        InitPage();
        CreatItemCommon();
        SetOrUpdateExp_Show();
        UITitle.text = I18N.T("hero_levelup");

    }

    protected override void handleLanguage()
    {
       var HeroLevel = this.getElement<UILabel>("HeroItem/HeroLv");
        HeroLevel.text = I18N.T("hero_levelup_2");
    }

    protected override void removeEventListener()
    {
        EventSysteam.UpdateHeroEXP -= this.UpdateHeroEXPFunc;
        EventSysteam.UpdateUserGold -= this.ShowGold;
        EventSysteam.NotifyItem -= CheckIsHaveItem;

    }

    protected override void afterFillContent()
    {
        // Reads CurrentHeroInfo, so it must not be null when the page fills.
        lblLevel.text = HeroMgr.Instance.CurrentHeroInfo.heroLevel + "";
        lblName.text = HeroMgr.Instance.CurrentHeroName;
        HeadPic.spriteName = HeroMgr.Instance.ShowHeroIcon(HeroMgr.Instance.CurrentHeroInfo.heroFace, 1);
    }

    public override void Dispose()
    {
        // Drops the widget references before the base class disposes the page.
        BackButton = null;
        UITitle = null;
        expProgressBar = null;
        Label = null;
        ItemParent = null;
        base.Dispose();
    }
    #region 初始化组件

    void InitPage()
    {
        BtnCharge = getElement<UIButton>("Top/BtnRechargeGold");
        UITitle = getElement<UILabel>("Top/Label");
        BackButton = getChild("Top/Btn_Return");
        expProgressBar = getElement<UIProgressBar>("ProgressBar");
        Label = getElement<UILabel>("ProgressBar/Label");
        ItemParent = getElement<UIGrid>("ListBg/ItemPanel/Grid");
        goldLabel = getElement<UILabel>("Top/BtnRechargeGold/Label");

        UIEventListener.Get(BackButton).onClick = BackButtonFunc;

        lblLevel = getElement<UILabel>("HeroItem/lbl_HeroLv");
        lblName = getElement<UILabel>("HeroItem/lbl_Name");
        HeadPic = getElement<UISprite>("HeroItem/HeadPic");
        // The argument is ignored; ShowGold always reads UserData.Gold.
        ShowGold(0);
    }

    public override void ClickReturnBack()
    {
        BackButtonFunc();
    }


    void ShowGold(int gold)
    {
        // N0 adds group separators and no decimals, so 1234567 shows as 1,234,567 in an English
        // culture.
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    void BackButtonFunc()
    {
        // Swaps this page for the detail page and hides the empty-list placeholder. It then
        // refreshes equipment, properties and CurrentHeroInfo for the current id; with no match,
        // CurrentHeroInfo keeps its old value.
        UIMgr.Instance.Close(EUIPage.UI_HeroExpItem);
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
        DataMgr.Instance.CloseSpacePage();
        HeroMgr.Instance.ReqHeroEquip(HeroMgr.Instance.CurrentHeroID);
        HeroMgr.Instance.ReqHeroProperty(HeroMgr.Instance.CurrentHeroID);
        foreach (HeroInfo info in HeroMgr.Instance.heroGroup)
        {
            if (info.heroID == HeroMgr.Instance.CurrentHeroID)
            {
                HeroMgr.Instance.CurrentHeroInfo = info;
            }
        }
    }

    /// <summary>物品展示选择武将升级</summary>
    private void CreatItemCommon()
    {

        Hashtable table = null;
        string jsonTable = string.Empty;
        table = new Hashtable();
        // The filter is JSON holding only the hero id, for example {"id":1001}.
        table.Add("id", HeroMgr.Instance.CurrentHeroID);
        jsonTable = LitJson.JsonMapper.ToJson(table);
        ItemMgr.Instance.GetItemObjList("res_8", ItemParent, jsonTable, string.Empty);


        CheckIsHaveItem();

    }

    void CheckIsHaveItem()
    {
        // The check runs from a timer callback rather than at once and returns false in both
        // branches. Only a missing or childless grid opens the placeholder with the no_item_tips_4
        // text.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (ItemParent && ItemParent.transform.childCount > 0)
            {
                return false;
            }
            DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_4", true, -150);
            return false;
        }
        , 0.01f);


    }

    void SetOrUpdateExp_Show()
    {
        // With no entry for the current hero, the bar stays unchanged and an error is logged.
        if (HeroMgr.Instance.HeroLvGroup.ContainsKey(HeroMgr.Instance.CurrentHeroID))
        {
            HeroMgr.HeroLV _heroLv = HeroMgr.Instance.HeroLvGroup[HeroMgr.Instance.CurrentHeroID];
            // The exp cap is taken from the hero_level row for the current level. For example, 300
            // exp against a cap of 1200 gives a bar of 0.25 and the text 300/1200; _exp is a float
            // so the division keeps its fraction.
            int heroLevelMaxExp = int.Parse(ConfigMgr.Instance.getTable("hero_level")[_heroLv.heroLV.ToString()]["exp"]);

            float _exp = _heroLv.exp;

            expProgressBar.value = _exp / heroLevelMaxExp;
            Label.text = string.Format("{0}{1}{2}", _exp, "/", heroLevelMaxExp);
        }
        else
        {
            Debug.LogError("NO FIND HERO EXP" + HeroMgr.Instance.CurrentHeroID);
        }
    }

    #region 事件监听
    void UpdateHeroEXPFunc(int heroID)
    {
        Debug.LogError("heroID=" + heroID);
        // The heroID argument is not compared with the current hero. At level 50 or above, the
        // page shows the max-level notice and returns to the detail page instead of refreshing.
        if (HeroMgr.Instance.CurrentHeroInfo.heroLevel >= 50)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("hero_level_max"), false);
            BackButtonFunc();
            return;
        }
        SetOrUpdateExp_Show();
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
        lblLevel.text = HeroMgr.Instance.CurrentHeroInfo.heroLevel + "";
    }
    void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
        
    }
    #endregion
    #endregion
}
