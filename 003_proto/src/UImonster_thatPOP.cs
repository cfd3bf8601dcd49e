/*
 * Info popup whose content depends on an integer type from the open arguments. InitPage finds the
 * template objects once and then chooses one filler. Types 0 and 2 shrink the backgrounds by one
 * grid cell and fill a table with description rows. Types 1 and 3 hide the top title and
 * interleave heading clones and description clones in a grid. Every template is filled by writing
 * its label and then calling InstantiateObj, so each new row gets the text of the key just
 * written. Closing raises the world-boss model event before the page closes.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class UImonster_thatPOP : UIBase
{
    readonly string UIAssetName = "monster_thatPOP";

    private int m_Type;//0.怪物资料 1.蛮族 2.圣物 3.世界Boss

    private UIPanel m_Panel;

    private UIGrid m_Grid;

    private UILabel m_Title;

    private Transform m_Dis_Item;

    private Transform m_Dis_ItemTable;

    private UILabel m_lbl_dis;
    private UILabel m_lbl_dis_Table;

    private int m_cellHeight;

    private UITable uiTable;

    public UImonster_thatPOP() : base()
	{
	}

    public override void ClickReturnBack()
    {
        OnReturn();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }


    protected override void addEventListener()
    {
        
    }

    protected override void fillContent()
    {
        // m_Type must be set before InitPage, which branches on it. Values outside 0–3 leave the
        // content unfilled.
        m_Type = GetArgData<int>();
        InitPage();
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
    /**
     * 界面初始化
     **/
    public void InitPage()
    {
        // Every later lookup depends on the panel and on the Dis_Item / Dis_ItemTable templates
        // found here.
        m_Panel = getElement<UIPanel>("Mid_info/Lbl_all/DargPanel/Panel");
        m_Grid = getElement<UIGrid>(m_Panel.transform, "Grid");
        m_Title = getElement<UILabel>("Mid_info/Lbl_all/Title_Item");
        m_Dis_Item = getChild("Mid_info/Lbl_all/Dis_Item");
        m_Dis_ItemTable = getChild("Mid_info/Lbl_all/Dis_ItemTable");
        m_lbl_dis =getElement<UILabel>( m_Dis_Item.transform, "Label");
        m_lbl_dis_Table = getElement<UILabel>(m_Dis_ItemTable.transform, "Label");
        // The cell height is stored as an int because the filler methods subtract it from widget
        // heights.
        m_cellHeight=(int)m_Grid.cellHeight;
        uiTable = getElement<UITable>(m_Panel.transform, "uiTable");
        SetButtonClickEvent(getChild("BG_mask").GetComponent<UIButton>(), OnReturn);
        if (m_Type == 0)
        {
            Init_MonsterType();
        }
        else if (m_Type == 1)
        {
            Init_ManzuType();
        }
        else if (m_Type == 2)
        {
            Init_HolyType();
        }
        else if (m_Type == 3)
        {
            Init_WorldBossType();
        }
    }

    private void Init_MonsterType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("monster_info_1");
        getElement<UILabel>(m_Panel.transform, "Top_title").text = I18N.T("monster_info_2");
        UISprite bg = getElement<UISprite>("bg_pop");
        // Example: if the grid's cell height is 40, a 500-high background becomes 460. Bg_box is
        // reduced by the same amount.
        bg.height = bg.height - m_cellHeight;
        UISprite bg_box = getElement<UISprite>("Mid_info/Bg_box");
        bg_box.height = bg_box.height - m_cellHeight;
        // Adds four table rows with the keys monster_info_3 to monster_info_6.
        for (int i = 0; i < 4; i++)
        {
            m_lbl_dis_Table.text = I18N.T(string.Format("monster_info_{0}", i + 3));
            var go = m_Dis_ItemTable.InstantiateObj();
            go.SetGridChild(uiTable.transform);
        }
        // NGUI lays the table out again on its next update, after all rows have been added.
        uiTable.repositionNow = true;
    }

    private void Init_HolyType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("relic_info_1");
        getElement<UILabel>(m_Panel.transform, "Top_title").text = I18N.T("relic_info_2");
        UISprite bg = getElement<UISprite>("bg_pop");
        bg.height = bg.height - m_cellHeight;
        UISprite bg_box = getElement<UISprite>("Mid_info/Bg_box");
        bg_box.height = bg_box.height - m_cellHeight;
        for (int i = 0; i < 3; i++)
        {
            // Three rows with the keys relic_info_3 to relic_info_5.
            m_lbl_dis_Table.text = I18N.T(string.Format("relic_info_{0}", i + 3));
            var go = m_Dis_ItemTable.InstantiateObj();
            go.SetGridChild(uiTable.transform);
        }
        uiTable.repositionNow = true;
    }

    private void Init_ManzuType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("barbarian_info_1");
        // The grid layouts hide Top_title and raise the grid to y = 60.
        m_Panel.transform.FindChild("Top_title").gameObject.SetActive(false);
        m_Grid.transform.localPosition = new Vector3(0, 60, 0);
        m_Title.text = I18N.T("barbarian_info_2");
        // A heading clone of m_Title goes first, then description rows. barbarian_info_2 heads
        // keys 3–5, and barbarian_info_6 heads keys 7–9.
        var go = m_Title.transform.InstantiateObj();
        go.SetGridChild(m_Grid.transform);
        for (int i = 0; i < 3; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("barbarian_info_{0}", i+3));
            go = m_Dis_Item.InstantiateObj();
            go.SetGridChild(m_Grid.transform);
        }
        m_Title.text = I18N.T("barbarian_info_6");
        go = m_Title.transform.InstantiateObj();
        go.SetGridChild(m_Grid.transform);
        for (int i = 0; i < 3; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("barbarian_info_{0}", i+7));
            go = m_Dis_Item.InstantiateObj();
            go.SetGridChild(m_Grid.transform);
        }
        m_Grid.repositionNow = true;
    }

    private void Init_WorldBossType()
    {
        getElement<UILabel>("bg_pop/Lbl_title").text = I18N.T("world_boss_rule_1");
        m_Panel.transform.FindChild("Top_title").gameObject.SetActive(false);
        m_Grid.transform.localPosition = new Vector3(0, 60, 0);
        // world_boss_rule_8 heads keys 2–3, and world_boss_rule_9 heads keys 4–7. Keys 1 (title),
        // 8 and 9 are not used as rows.
        m_Title.text = I18N.T("world_boss_rule_8");
        var go = m_Title.transform.InstantiateObj();
        go.SetGridChild(m_Grid.transform);
        for (int i = 0; i < 2; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("world_boss_rule_{0}", i + 2));
            go = m_Dis_Item.InstantiateObj();
            go.SetGridChild(m_Grid.transform);
        }
        m_Title.text = I18N.T("world_boss_rule_9");
        go = m_Title.transform.InstantiateObj();
        go.SetGridChild(m_Grid.transform);
        for (int i = 0; i < 4; i++)
        {
            m_lbl_dis.text = I18N.T(string.Format("world_boss_rule_{0}", i+4));
            go = m_Dis_Item.InstantiateObj();
            go.SetGridChild(m_Grid.transform);
        }
        m_Grid.repositionNow = true;
        // Looks up this popup's own root object through UIMgr, keeps its x and y, and sets z to
        // -500. Only the world-boss layout does this.
        var trans = UIMgr.Instance.GetPage(EUIPage.UI_monster_thatPOP).UIGo.transform;
        Vector3 vec = trans.localPosition;
        trans.localPosition = new Vector3(vec.x,vec.y,-500);
    }

    private void OnReturn()
    {
        // The event is raised on every close path, including the back key and the background mask.
        EventSysteam.Raise_OnShowWorldBossModel();
        Close();
    }
}
