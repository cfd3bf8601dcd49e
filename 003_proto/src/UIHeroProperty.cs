/*
 * Loads the HeroPropertyUI asset and, in fillContent, builds a UiAnomalyheightWidget on this page
 * for the current hero. The widget first gets an item with the monster_attack value for the hero's
 * level, then the hero's property groups from HeroMgr. Closing reopens the hero detail page and
 * re-requests that hero's equipment and properties, and Dispose also disposes the widget.
 */
using proto.new_message;
using System.Collections.Generic;

public class UIHeroProperty : UIBase
{
    private UiAnomalyheightWidget _thisAnomalyheightWidget;
    readonly string UIAssetName = "HeroPropertyUI";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        UILabel lbl = this.getElement<UILabel>("Top_bg/Bg/lbl_Title");
        lbl.text = I18N.T("hero_attribute_4");

        UIButton btn = this.getElement<UIButton>("Top_bg/Btn_Return");
        SetButtonClickEvent(btn, Btn_CloseUIPanel);

        _thisAnomalyheightWidget = new UiAnomalyheightWidget(SelfTrans);

        // A hero missing from heroGroup gets no level item, only a log entry; the property list
        // below is still shown.
        HeroInfo heroinfo = HeroMgr.Instance.heroGroup.Find(x => x.heroID == HeroMgr.Instance.CurrentHeroID);
        if (heroinfo != null)
        {
            // The hero's level selects the row of the hero_level table whose monster_attack value
            // is shown.
            var vulnerableFactor = ConfigMgr.Instance.getValue(heroinfo.heroLevel, "monster_attack", "hero_level");
            _thisAnomalyheightWidget.StartCreatItem("hero_attribute_8", "hero_explain_4", "hero_attribute_9",
                vulnerableFactor);
        }
        else
        {
            Log.ETag(LogTag.hero, "heroGroup中未能查找到英雄的信息");
        }

        var heroProperty = HeroMgr.Instance.GetHeroPropList(HeroMgr.Instance.CurrentHeroID);
        if (heroProperty.Count > 0)
        {
            ShowPropInfo(heroProperty);
        }
    }

    public override void ClickReturnBack()
    {
        Btn_CloseUIPanel();
    }

    void ShowPropInfo(Dictionary<int, Dictionary<string, int>> elemeInfoGroup)
    {
        if (elemeInfoGroup.Count > 0)
        {
            _thisAnomalyheightWidget.StartCreatItem(elemeInfoGroup);
        }
        else
        {
            Log.ETag(LogTag.hero, "英雄没有属性数据");
        }
    }

    /// <summary>
    /// Shared by the return button and the back action; the reopen and both requests use
    /// CurrentHeroID as it stands after Close.
    /// </summary>
    public void Btn_CloseUIPanel()
    {
        Close();
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
        HeroMgr.Instance.ReqHeroEquip(HeroMgr.Instance.CurrentHeroID);
        HeroMgr.Instance.ReqHeroProperty(HeroMgr.Instance.CurrentHeroID);
    }

    public override void Dispose()
    {
        base.Dispose();
        // The widget exists only once fillContent has run, hence the null check.
        if (_thisAnomalyheightWidget != null)
            _thisAnomalyheightWidget.Dispose();
    }
}
