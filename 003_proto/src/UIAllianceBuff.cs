/*
 * Shows alliance bonuses in one table under two tabs: a city tab with the alliance-level buffs and
 * the alliance castles, and a technology tab with researched alliance technologies. fillContent
 * looks up the widgets, localizes fixed labels, sends the technology request and hooks each tab
 * toggle to its builder. The technology list arrives later through event 786 and is kept in
 * AinfoList, which the technology tab reads whenever it is rebuilt. Both builders clear the table,
 * clone title, attribute or city row templates into it, then reposition the table and reset the
 * scroll view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Runtime.CompilerServices;
using proto.new_message;

public class UIAllianceBuff : UIBase
{
    private UITable itemTable;
    private Transform itemTitle;
    private Transform attriItem;
    private Transform cityItem;
    private UIScrollView view;
    private UIToggle cityToggle;
    private UIToggle treToggle;
    /// <summary>
    /// Set only by the event 786 handler; stays null until that event arrives, and the technology
    /// tab then shows nothing.
    /// </summary>
    List<AllianceTechnologyItemInfo> AinfoList;
    private UIButton btn_close;

    readonly string UIAssetName = "Alliance_buffUI";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }
    //添加事件
    protected override void addEventListener()
    {
        // Event 786 carries the technology list; the handler only stores it and does not redraw
        // the open tab.
        EventMgr.Instance.AddEventListener<List<AllianceTechnologyItemInfo>>(786, GetAllianceTechnologyItems);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<AllianceTechnologyItemInfo>>(786, GetAllianceTechnologyItems);
    }
    protected override void fillContent()
    {
        itemTable = getElement<UITable>("Dragpanel/Panel/Grid");
        itemTitle = getElement<Transform>("Title");
        attriItem = getElement<Transform>("Lbl_info");
        cityItem = getElement<Transform>("CityProperty_Item");
        view = getElement<UIScrollView>("Dragpanel/Panel");
        btn_close = getElement<UIButton>("TITLE/Btn_Return");
        // The close button calls Close directly, and ClickReturnBack runs the same delegates.
        btn_close.onClick.Add(new EventDelegate(Close));

        cityToggle = getElement<UIToggle>("TabGroup/Top/Btn_a");
        treToggle = getElement<UIToggle>("TabGroup/Top/Btn_b");

        //multiple language
        getElement<UILabel>("TITLE/Bg/lbl_Title").text = I18N.T("btn_city_35");
        getElement<UILabel>("TabGroup/Top/Btn_a/Label").text = I18N.T("btn_city_24");
        // Each tab has a normal label and a separate enabled-state label, so both get the same
        // text.
        getElement<UILabel>("TabGroup/Top/Btn_a/Btn_All_enable/Label").text = I18N.T("btn_city_24");
        getElement<UILabel>("TabGroup/Top/Btn_b/Label").text = I18N.T("btn_city_36");
        getElement<UILabel>("TabGroup/Top/Btn_b/Btn_All_enable/Label").text = I18N.T("btn_city_36");
        // These labels sit on the city row template, so every cloned city row starts with this
        // text.
        getElement<UILabel>("CityProperty_Item/Label_city").text = I18N.T("city_info_1");
        getElement<UILabel>("CityProperty_Item/Label_weizhi").text = I18N.T("city_info_2");
        getElement<UILabel>("CityProperty_Item/Label_buff").text = string.Format("{0}：", I18N.T("btn_city_37"));

        // The reply is not awaited here; the technology tab reads AinfoList at the time it is
        // built.
        NetMgr.Instance.NetMsgAllianceCastle.ReqAllianceTechnology();
        
        // A toggle's onChange fires both when it turns on and when it turns off, so each builder
        // checks its own toggle's value and only the tab being switched on rebuilds.
        cityToggle.onChange.Add(new EventDelegate(CreateCityBuff));
        treToggle.onChange.Add(new EventDelegate(CreateTreAttri));


    }
    public override void ClickReturnBack()
    {
        EventDelegate.Execute(btn_close.onClick);
    }
    /// <summary>
    /// 创建城市buff数据
    /// </summary>
    void CreateCityBuff()
    {
        // The old rows are removed before new ones are added, so Reposition and ResetPosition lay
        // out only the city tab's contents, with buffs first and cities after.
        if (cityToggle.value)
        {
            DataMgr.Instance.CloseSpacePage();
            itemTable.transform.RemoveAllChildImmediate();
            CreateBuffItem();
            CreateCityItem();
            itemTable.Reposition();
            view.ResetPosition();
        }
    }
    /// <summary>
    /// 获取城市科技
    /// </summary>
    /// <param name="e"></param>
    void GetAllianceTechnologyItems(CoreEvent<List<AllianceTechnologyItemInfo>> e)
    {
        AinfoList = e.Data;
    }
    /// <summary>
    /// 从城市数据列表中获取联盟城市数据
    /// </summary>
    void CreateCityItem()
    {
        CreateTitle(I18N.T("btn_city_38"));
        var castles = DataMgr.Instance.CastlesInfo;
        for (int i = 0; i < castles.Count; i++)
        {
            // The second argument is a 1-based slot number used to pick the placeholder name for
            // an empty slot.
            CreateCityItem(castles[i], i + 1);
        }
    }
    /// <summary>
    /// 创建联盟标题
    /// </summary>
    void CreateTitle(string title)
    {
        var item = itemTitle.InstantiateObj();
        if(item != null)
        {
            item.SetParent(itemTable.transform, false);
            var lbl = getElement<UILabel>(item, "Lbl_1");
            lbl.text = title;
        }
    }

    void CreateCityItem(UserCastleInfo castleInfo, int num)
    {
        var item = cityItem.InstantiateObj();
        if (item != null)
        {
            item.SetParent(itemTable.transform, false);
        }
        var lblName = getElement<UILabel>(item, "Label_name");
        var lblPos = getElement<UILabel>(item, "Label_pos");
        var lblState = getElement<UILabel>(item, "Label_state");
        var icon = getElement<UISprite>(item, "Icon_city");

        if(castleInfo != null)
        {
            castleInfo.SetCastleFace(icon);
            lblName.text = castleInfo.Name;
            // The position text is a NGUI-markup label that the click listener below turns into a
            // jump to the castle's kingdom and coordinates.
            lblPos.text = string.Format("[u]K:{0} X:{1} Y:{2}[-]", castleInfo.KingID, castleInfo.Pos.x, castleInfo.Pos.y);

			UIEventListener.Get(lblPos.gameObject).onClick = () =>{ UnityEngineExtends.Click_Btn_GotoTar(castleInfo.KingID, castleInfo.Pos, true); };
            
            // LeagueRange 1 shows the in-range text in green; any other value shows the
            // out-of-range text in red.
            lblState.text = castleInfo.LeagueRange == 1 ? I18N.T("btn_city_39") : I18N.T("btn_city_40");
            lblState.color = castleInfo.LeagueRange == 1 ? Color.green : Color.red;
            
        }else
        {
            // A null castle slot becomes a placeholder with the level 1 city icon; slot 2 gets one
            // name and every other slot the other, and both position and state show the same text.
            icon.spriteName = ConfigMgr.Instance.getValue(1, "icon", "city_level");
            lblName.text = (num == 2) ? I18N.T("city_info_15") : I18N.T("city_info_16");
            lblPos.text = I18N.T("btn_city_41");
            lblState.text = I18N.T("btn_city_41");
        }
    }

    void CreateBuffItem()
    {
        CreateTitle(I18N.T("btn_city_37"));
        // The league level picks a buff id in union_level, which then picks an attribute_id row
        // listing the effect names and their values.
        string _id = ConfigMgr.Instance.getValue(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel, "buff", "union_level");
        var dic = ConfigMgr.Instance.getLine(_id, "attribute_id", true);
        // Effects are ';'-separated and values '|'-separated, paired by index; an empty effect
        // name, such as after a trailing ';', is skipped.
        var effectArray = dic["efffect_name"].Split(';');
        var valueArray = dic["value"].Split('|');
        
        for (int i = 0, j = effectArray.Length; i < j; i++)
        {
            if(string.IsNullOrEmpty(effectArray[i]))
                continue;
            var item = attriItem.InstantiateObj();
            if(!item)
                continue;

            item.SetParent(itemTable.transform, false);
            string _type = ConfigMgr.Instance.getValue(effectArray[i], "type", "attribute", true);
            var lblBuff = getElement<UILabel>(item, "Lbl_buff");
            lblBuff.text = I18N.T(string.Format("d_{0}", effectArray[i]));
            var lblNum = getElement<UILabel>(item, "Lbl_num");
            // Type "2" marks a percentage stored in hundredths, e.g. "1500" becomes 15 and shows
            // "15%", and "1550" shows "15.5%"; any other type shows the raw integer.
            lblNum.text = string.Format("{0}{1}", _type.Equals("2") ? int.Parse(valueArray[i]) * 0.01f : int.Parse(valueArray[i]), _type.Equals("2") ? "%" : string.Empty);  
        }
    }

    /// <summary>
    /// 联盟科技buff属性
    /// </summary>
    void CreateTreAttri()
    {
        if (treToggle.value)
        {
            // Unlike the city tab, no space page is closed here; the table is still emptied first,
            // so with no technology data the tab stays blank.
            itemTable.transform.RemoveAllChildImmediate();
            CreateTreItem();
            itemTable.Reposition();
            view.ResetPosition();
        }
    }
    /// <summary>
    /// 创建联盟科技
    /// </summary>
    void CreateTreItem()
    {
        if (AinfoList == null || AinfoList.Count <= 0)
            return;
        CreateTitle(I18N.T("btn_city_37"));
        for (int i = 0; i < AinfoList.Count; i++)
        {
            // Each technology's effectID from union_research leads to its attribute_id row for the
            // value and the effect type.
            var value = FGetTableValue.Get_Union_Research_string(AinfoList[i].id, "effectID");
            var val = FGetTableValue.Get_Attribute_Id_string(value, "value");
            var type = FGetTableValue.Get_Attribute_Id_string(value, "efffect_type");
            // Here type "2" only appends "%" to the value string, with no scaling, unlike
            // CreateBuffItem.
            if (type == "2")
            {
                val += "%";
            }
            var item = attriItem.InstantiateObj();
            if (!item)
                continue;
            item.SetParent(itemTable.transform, false);
            var lblBuff = getElement<UILabel>(item, "Lbl_buff");
            // The name comes from the research row's key_name, localized and followed by a
            // full-width colon.
            lblBuff.text = string.Format("{0}：", I18N.T(FGetTableValue.Get_Union_Research_string(AinfoList[i].id, "key_name")));
            var lblNum = getElement<UILabel>(item, "Lbl_num");
            lblNum.text = val;
        }
    }
}
