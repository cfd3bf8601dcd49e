/*
 * Shows one relic from the TreasureMapData passed in when the popup is opened. fillContent runs
 * OnInit, which reads that data, wires the buttons and the coordinate label, fills the localized
 * texts, and then builds one attribute row for each entry. OnInit caches the row template and the
 * grid before calling CreateAttri, because CreateAttri clones rows into them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 圣遗物详情
/// </summary>
public class UIHolyPop : UIBase
{
    private readonly string UIAssetName = "Holy_intelligencePOP";


    /// <summary>
    /// Row template that CreateAttri clones once per attribute; each clone is moved under grid, and
    /// the template itself is left in place.
    /// </summary>
    private Transform attriItem;//基础属性 资源加成
    private UIGrid grid;

    public UIHolyPop()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    override protected void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    override protected void addEventListener()
    {
    }
    
    override protected void fillContent()
    {
        OnInit();
    }

    override protected void handleLanguage()
    {
    }

    override protected void removeEventListener()
    {
    }

    override protected void afterFillContent()
    {
  
    }

    override public void Dispose()
    {
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        this.Close();
    }

    void OnInit()
    {
        // Both travel handlers below capture this same mapData, so they always go to the
        // coordinates shown in the label.
        TreasureMapData mapData = GetArgData<TreasureMapData>();
        UIButton btnL = getElement<UIButton>("Btn_left");
        btnL.onClick.Add(new EventDelegate(Close));
        UIButton btnR = getElement<UIButton>("Btn_right");
        btnR.onClick.Add(new EventDelegate(() => UnityEngineExtends.Click_Btn_GotoTar(mapData.TargetK, mapData.Target)));

        attriItem = getElement<Transform>("bg/item");
        grid = getElement<UIGrid>("bg/view/grid");
        
        UILabel lbl = getElement<UILabel>("bg/coordinates_XYK");
        // The [u]...[/u] markup underlines the coordinates, e.g. K 3 at (120, 45) reads "K:3 X:120
        // Y:45"; the label gets its click handler on the next line.
        lbl.text = string.Format("[u]K:{0} X:{1} Y:{2}[/u]",mapData.TargetK,mapData.Target.x,mapData.Target.y);
        UIEventListener.Get(lbl.gameObject).onClick = () => UnityEngineExtends.Click_Btn_GotoTar(mapData.TargetK,mapData.Target);

        UILabel lblTime = getElement<UILabel>("bg/Lbl_Decay/Lbl_time");
        // A null or empty Deadline falls back to the localized "relic_7" text.
        lblTime.text = !string.IsNullOrEmpty(mapData.Deadline) ? mapData.Deadline : I18N.T("relic_7"); 
        UILabel lblAttribute = getElement<UILabel>("Mid_info/Lbl_successful");
        // Reads the relic's row in relic_attribute keyed by ItemId; RelicsDataMgr maps the type
        // value to a key before translation.
        string type = ConfigMgr.Instance.getValue(mapData.ItemId, "type", "relic_attribute");
        string level = ConfigMgr.Instance.getValue(mapData.ItemId, "level", "relic_attribute");
        string nameK = ConfigMgr.Instance.getValue(mapData.ItemId, "name", "relic_attribute");
        string showAttribute = string.Format(I18N.T("relic_13"), I18N.T(RelicsDataMgr.Instance.GetType(type)), I18N.T(nameK), level);
        // The attribute text is wrapped a second time by the "mail_69" template, then coloured
        // with the [381600]...[-] markup.
        showAttribute = string.Format(I18N.T("mail_69"), showAttribute);
        lblAttribute.text = string.Format("[381600]{0}[-]", showAttribute);
        ShowKey();
        CreateAttri(mapData.ItemId);
    }

    void ShowKey()
    {
        getElement<UILabel>("Bg/Lbl-title").text = I18N.T("mail_67");
        getElement<UILabel>("bg/Lbl_coordinates").text = I18N.T("move_3");
        getElement<UILabel>("bg/Lbl_Decay").text = I18N.T("relic_4");
        getElement<UILabel>("bg/Lbl_Attribute").text = I18N.T("mail_70");
        getElement<UILabel>("Btn_left/Lbl").text = I18N.T("race_info_13");
        getElement<UILabel>("Btn_right/Lbl").text = I18N.T("mass_19");
    }
    void CreateAttri(int relicId)
    {
        // Gold and population attributes come first, then the common ones, so the rows appear in
        // that order; an empty list adds no rows.
        var attri = new List<KeyValuePair<string, float>>(); 
        attri.AddRange(UserRelicPosInfo.GetGoldPopuAttribute(relicId, 1f, 1f));
        attri.AddRange(UserRelicPosInfo.GetCommonAttribute(relicId,1f));
        for (int i = 0,_cnt = attri.Count; i < _cnt; i++)
        {
            Transform attriObj = UnityEngineExtends.InstantiateObj(attriItem);
            attriObj.SetParent(grid.transform, false);
            // Key is a localization template, and Value fills its {0} placeholder.
            getElement<UILabel>(attriObj, "Lbl_gold").text = string.Format(I18N.T(attri[i].Key), attri[i].Value);
        }
        grid.Reposition();
    }
}
