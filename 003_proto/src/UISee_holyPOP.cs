/*
 * Popup that lists the city's relics with live countdowns, in a top section and a bottom section.
 * Open loads the "See_holyPOP" asset. fillContent loads the relic_attribute table and calls
 * OnInit, which binds widgets and then runs Init_Data, Init_Top_Info and Init_Other_Info in that
 * order. Init_Data splits the argument list into the two lists. Init_Top_Info computes the top
 * section's height, and Init_Other_Info pushes the bottom panel down by that height, so the top
 * section must be built first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UISee_holyPOP : UIBase
{
    /// <summary>
    /// These pixel heights give Top_panle_height: one title bar plus one top_item_height per
    /// top-section relic.
    /// </summary>
    private const int title_bg_height = 40;
    private const int top_item_height = 95;
    private const int other_item_height = 160;
    /// <summary>
    /// Written by Init_Top_Info and read by Init_Other_Info. It stays 0 when the top list is empty,
    /// so the bottom panel is not moved.
    /// </summary>
    private int Top_panle_height = 0;

    private readonly string UIAssetName = "See_holyPOP";
    private Transform m_Top_Panel;
    //顶部展示
    private UIGrid m_Top_Grid;
    private Transform m_Top_Item;
    private UISprite m_Top_icon;
    private UISprite m_Top_icon_Q;
    private UILabel m_Top_name;
    //底部展示
    private Transform m_Other_Panel;
    private UIGrid m_other_Grid;
    private Transform m_other_Item;
    private Transform m_item;
    private UISprite m_item_icon;
    private UISprite m_item_icon_Q;
    //圣物属性
    private Dictionary<string, Dictionary<string, string>> m_relic_attribute = new Dictionary<string, Dictionary<string, string>>();

    private List<RelicItemInfo> _Top_list = new List<RelicItemInfo>();
    private List<RelicItemInfo> _Other_list = new List<RelicItemInfo>();
    private List<UIGrid> _Other_Grid_list = new List<UIGrid>();

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        m_relic_attribute = ConfigMgr.Instance.getTable("relic_attribute");
        OnInit();
    }

    private void OnInit()
    {
        getElement<UILabel>("Title").text = I18N.T("player_info_41");
        SetButtonClickEvent(getElement<UIButton>("Mask"), OnReturn);

        m_Top_Panel = getChild("DragPanel/Grid/TopGrid");
        getElement<UILabel>(m_Top_Panel, "Top_info/title").text = I18N.T("relic_5");
        m_Top_Grid = getElement<UIGrid>(m_Top_Panel, "Grid");
        // Row template. Its icon, quality frame and name widgets are written for each relic just
        // before it is instantiated for that relic.
        m_Top_Item = getChild("Item_top");
        m_Top_icon = getElement<UISprite>(m_Top_Item, "Icon_holy/relics/Icon");
        m_Top_icon_Q = getElement<UISprite>(m_Top_Item, "Icon_holy/relics/Icon_Q");
        m_Top_name = getElement<UILabel>(m_Top_Item, "Lbl_name");

        m_Other_Panel = getChild("DragPanel/Grid/OtherGrid");
        getElement<UILabel>(m_Other_Panel, "Top_info/title").text = I18N.T("relic_6");
        m_other_Grid = getElement<UIGrid>(m_Other_Panel, "Grid");
        m_other_Item = getChild("OtherItem");
        m_item = getChild("Item");
        m_item_icon = getElement<UISprite>(m_item,"Icon_Time/Icon_holy/relics/Icon");
        m_item_icon_Q = getElement<UISprite>(m_item,"Icon_Time/Icon_holy/relics/Icon_Q");
        Init_Data();
        Init_Top_Info();
        Init_Other_Info();
    }

    public override void ClickReturnBack()
    {
        OnReturn();
    }

    private void Init_Data()
    {
        List<CityRelicInfo> temp = GetArgData<List<CityRelicInfo>>();

        for (int i = 0; i < temp.Count; i++)
        {
            RelicItemInfo item = new RelicItemInfo();
            item.Matial_id = (int)temp[i].relic_id;
            item.End_use_Time = temp[i].end_time.ToString();
            // left_time is the negated result of GetTimeSpanSeconds for end_time. If it is zero or
            // below, the row's countdown stops without writing any text.
            item.left_time = -(int)(DateTimeUtil.GetTimeSpanSeconds((long)temp[i].end_time));

            // Ids whose last decimal digit is 6 go to the top section; all other ids go to the
            // bottom. For example, 10016 % 10 = 6 goes to the top, and 10015 goes to the bottom.
            if (item.Matial_id % 10 == 6)
            {
                _Top_list.Add(item);
            }
            else
            {
                _Other_list.Add(item);
            }
        }
    }

    private void Init_Top_Info()
    {
        if (_Top_list.Count <= 0)
        {
            Top_panle_height = 0;
            m_Top_Panel.gameObject.SetActive(false);
            return;
        }
        for (int i = 0; i < _Top_list.Count; i++)
        {
            // The indexers throw KeyNotFoundException when the relic id or a column is missing
            // from relic_attribute.
            m_Top_icon.spriteName = m_relic_attribute[_Top_list[i].Matial_id.ToString()]["icon"];
            m_Top_icon_Q.spriteName = RelicsDataMgr.Instance.GetQuality(m_relic_attribute[_Top_list[i].Matial_id.ToString()]["level"]);
            m_Top_name.text = I18N.T(m_relic_attribute[_Top_list[i].Matial_id.ToString()]["name"]);
            Transform item_Top = UnityEngineExtends.InstantiateObj(m_Top_Item);
            UILabel timer = getElement<UILabel>(item_Top, "Lbl_Time");
            // A fresh local is taken in each iteration, so every closure counts down its own value
            // instead of a shared one.
            int fulfill = _Top_list[i].left_time;
            // Each tick, the callback writes the formatted seconds and decrements its count. It
            // returns false once the label has been destroyed or the count reaches zero.
            TimerMgr.Instance.AddTimer(() => {
                if (!timer || fulfill <= 0)
                {
                    return false;
                }
                timer.text = UIUsefulTool.FormatTimeStr(fulfill);
                fulfill -= 1;
                return true;
            }, 0, 1);
            UIUsefulTool.SetGridChild(item_Top, m_Top_Grid.transform);
        }
        m_Top_Grid.repositionNow = true;
        // For example, two top relics give 40 + 95 × 2 = 230.
        Top_panle_height = title_bg_height + top_item_height * _Top_list.Count;
    }

    private void Init_Other_Info()
    {
        if (_Other_list.Count <= 0)
        {
            m_Other_Panel.gameObject.SetActive(false);
            return;
        }
        // Moves the bottom panel down by the top section's height, keeping its own y and zeroing x
        // and z.
        m_Other_Panel.transform.localPosition = new Vector3(0, m_Other_Panel.transform.localPosition.y - Top_panle_height, 0);
        for (int i = 0; i < _Other_list.Count; i++)
        {
            // Each sub-grid holds three items, so item i needs i/3 + 1 sub-grids. For example, at
            // i = 3 that is 2 against 1 existing, so the last sub-grid is repositioned and a new
            // one is added.
            if (i / 3 + 1 > _Other_Grid_list.Count)
            {
                if (_Other_Grid_list.Count > 0)
                {
                    _Other_Grid_list[_Other_Grid_list.Count - 1].repositionNow = true;
                }
                Add_Grid();
            }
            m_item_icon.spriteName = m_relic_attribute[_Other_list[i].Matial_id.ToString()]["icon"];
            m_item_icon_Q.spriteName = RelicsDataMgr.Instance.GetQuality(m_relic_attribute[_Other_list[i].Matial_id.ToString()]["level"]);

            Transform item = UnityEngineExtends.InstantiateObj(m_item);
            UILabel timer = getElement<UILabel>(item, "Icon_Time/Lbl_time");
            int fulfill = _Other_list[i].left_time;
            TimerMgr.Instance.AddTimer(() => {
                if (!timer || fulfill <= 0)
                {
                    return false;
                }
                timer.text = UIUsefulTool.FormatTimeStr(fulfill);
                fulfill -= 1;
                return true;
            }, 0, 1);
            // Item i goes into sub-grid i/3: items 0–2 go to grid 0 and items 3–5 go to grid 1.
            UIUsefulTool.SetGridChild(item,_Other_Grid_list[i/3].transform);
        }
        m_other_Grid.repositionNow = true;
    }

    private void Add_Grid()
    {
        // Clones the sub-grid row template, parents it under the outer bottom grid, and records
        // its inner "Grid" as the next entry in _Other_Grid_list.
        Transform TempGrid = UnityEngineExtends.InstantiateObj(m_other_Item);
        UIUsefulTool.SetGridChild(TempGrid, m_other_Grid.transform);
        _Other_Grid_list.Add(getElement<UIGrid>(TempGrid,"Grid"));
    }

    //--------------Btn Functions---------------|
    private void OnReturn()
    {
        Close();
    }
}
