/*
 * Shows the result of a refine: an icon block from the item_equipment config, a power comparison
 * and a two-part attribute list. The old state is DataMgr.Instance._CurrEquipmentInfo and the new
 * state is the EquipmentInfo argument. When no old state is stored, the argument is stored in its
 * place, so power and gains compare the item with itself.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 精炼成功界面
/// </summary>
public class UIRefined_successUI : UIBase
{
    #region member fields 

    private UIButton _btnConfirm;

    //标题/返回按钮
    private UILabel _title;
    private UILabel _btnUIlbl;

    /// <summary>
    /// New equipment state passed in when the page is opened.
    /// </summary>
    private EquipmentInfo _info;

    /// <summary>
    /// Template for an attribute row. _attTipItem is the template for a section header row.
    /// </summary>
    private Transform _attItem;
    private Transform _attTipItem; 
    UIGrid _grid;

    //战力
    private UILabel _lblPower;
    private UILabel _powerValue;

    #endregion

    #region override methods 

    /// <summary>
    /// source 'uidata'
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Refined_successUI");
    }

    protected override void fillContent()
    {
        _info = GetArgData<EquipmentInfo>();

        _title = getElement<UILabel>("Bg/Lbl-title");
        _btnUIlbl = getElement<UILabel>("Btn_right/Lbl");

        _btnConfirm = getElement<UIButton>("Btn_right");

        _grid = getElement<UIGrid>("bg/view/attributeGrid");

        _lblPower = getElement<UILabel>("power/lbl");
        _lblPower.text = I18N.T("equip_info_6");
        _powerValue = getElement<UILabel>("power/val");


        // This assignment has to come before the Parse below and before ShowAttr, because both
        // read this field.
        if (DataMgr.Instance._CurrEquipmentInfo == null)
            DataMgr.Instance._CurrEquipmentInfo = _info;

        EquipItemBase ebOld = EquipItemBase.Parse(DataMgr.Instance._CurrEquipmentInfo);
        EquipItemBase ebCurr = EquipItemBase.Parse(_info);
        _powerValue.color = Color.white;
        _powerValue.text = ItemMgr.Instance.GetEquipPower(ebOld, ebCurr);     


        _attItem = getChild("bg/attri");
        _attTipItem = getChild("bg/attriTips");

        SetButtonClickEvent(_btnConfirm, CloseWindow);

        ShowIcon();
        ShowKey();

        ShowAttr();
    }

    void ShowIcon()
    {
        // When no config line is found, the whole icon block is skipped and the miss is only
        // logged.
        var cfg = ConfigMgr.Instance.getLine(_info.item_id + "", "item_equipment", true); 
        if(cfg != null)
        {
            UISprite sp1 = getElement<UISprite>("Icon_bg");
            if(sp1)
                sp1.spriteName = Utils.GetQ(cfg["rare"]);

            UISprite sp2 = getElement<UISprite>("Icon_bg/Icon");
            if(sp2)
                sp2.spriteName = cfg["icon"];

            UILabel lbl = getElement<UILabel>("Icon_bg/Lbl_name");
            if(lbl)
                lbl.text = I18N.T(cfg["key_name"]);

            lbl = getElement<UILabel>("Icon_bg/Lbl_info");
            if(lbl)
            {                      
                // Looks up the owner by hero_id. When no hero matches, the label shows the
                // player_guide_10 text instead of a name.
                HeroInfo hi = HeroMgr.Instance.heroGroup.Find(x => x.heroID == _info.hero_id);
                lbl.text = string.Format(I18N.T("forge_16"), hi == null ? I18N.T("player_guide_10") : hi.heroName);
            }

            lbl = getElement<UILabel>("Icon_bg/Lbl_LV");
            if(lbl)
                lbl.text = string.Format("Lv.{0}", cfg["item_level"]);
        }
        else
            Log.ETag("equip", "cant found the record {0} in item_equipment", _info.item_id);
    }

    /// <summary>
    /// 确定
    /// </summary>
    void CloseWindow()
    {
        Close();
    }

    /// <summary>
    /// 界面迭代所有语言
    /// </summary>
    void ShowKey()
    {
        _title.text = I18N.T("forge_64");
        _btnUIlbl.text = I18N.T("research_16");
    }


    /// <summary>
    /// 显示属性
    /// </summary>
    void ShowAttr()
    {   

        // Builds two sections, each opened by a cloned header row: first the gain per attribute
        // type, then the new totals.
        EquipmentInfo info = DataMgr.Instance._CurrEquipmentInfo;

        List<EquipProperty> oldProperty = info.refine_property;

        Transform tran = _attTipItem.InstantiateObj();
        if(tran)
        {
            UIUsefulTool.SetGridChild(tran, _grid.transform, true);
            UILabel lbl = getElement<UILabel>(tran, "Label_2_info1");
            lbl.text = I18N.T("forge_strengthen_3");
        }

        // One row per old refine property. The new value is found by matching propertytype in the
        // new list, e.g. old 150 and new 300 show +1.50%.
        for (int i = 0; i < oldProperty.Count; i++)
        {
            Transform item = _attItem.InstantiateObj();
            if(item)
            {
                UIUsefulTool.SetGridChild(item, _grid.transform, true);                

                UILabel lbl = getElement<UILabel>(item, "Label_2_info1");
                if(lbl)
                    lbl.text = string.Format("{0}:", I18N.T(oldProperty[i].propertytype).Split(':', '：')[0]);
                lbl = getElement<UILabel>(item, "Label_2_info1_1");
                if(lbl)
                {                  
                    EquipProperty ep = _info.refine_property.Find(item2 => item2.propertytype == oldProperty[i].propertytype);
                    lbl.text = string.Format("+{0:N2}%", (ep.value - oldProperty[i].value) * 0.01f);
                }
            }
        }

        tran = _attTipItem.InstantiateObj();
        if(tran)
        {
            UIUsefulTool.SetGridChild(tran, _grid.transform, true);
            UILabel lbl = getElement<UILabel>(tran, "Label_2_info1");
            lbl.text = I18N.T("forge_83");
        }

        oldProperty = _info.refine_property;

        // Refine attribute config for this item. Each new property is paired with the entry whose
        // attriKey matches its type.
        List<EquipAttribute> ea = ForgeDataMgr.GetEquipRefineAttribute((int)_info.item_id);
        for(int i = 0; i < oldProperty.Count; i++)
        {
            Transform item = _attItem.InstantiateObj();
            if(item != null)
            {
                UIUsefulTool.SetGridChild(item, _grid.transform, true);

                UILabel lbl = getElement<UILabel>(item, "Label_2_info1");
                if(lbl)
                    lbl.text = string.Format("{0}:", I18N.T(oldProperty[i].propertytype).Split(':', '：')[0]);
                lbl = getElement<UILabel>(item, "Label_2_info1_1");
                if(lbl)
                {
                    EquipAttribute item2 = ea.Find(it => it.attriKey == oldProperty[i].propertytype);
                    // E.g. value 300 with attriValue 0.5 shows "+3.00%(<forge_63 text>+0.50%)".
                    lbl.text = string.Format("+{0:N2}%{1}", oldProperty[i].value * 0.01f, string.Format("({0}{1}{2:N2}%)",
                        I18N.T("forge_63"), item2.attriValue > 0 ? "+" : string.Empty, item2.attriValue));
                }
            }
        }
    }

    #endregion
}
