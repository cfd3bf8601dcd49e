/*
 * Shows a detailed battle report: troop rows for each attacking and defending player, built from
 * an Email_Battle_Info passed as argument data. Open loads the DetialReportUI asset, and
 * fillContent finds the template objects and calls Init. Init pairs each before-battle troop entry
 * with its after-battle entry and groups the results by userid in two dictionaries. Init_Army
 * walks both dictionaries and writes a heading into the template's description label.
 * Init_Army_Item then makes one block per player from the template and fills its inner grid with
 * one count row per troop. Each block is anchored under the previous one, and closing shows the
 * battle report page again.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDetialReport : UIBase
{

    /// <summary>
    /// Height of one row in a player block; the block background is sized as a multiple of it.
    /// </summary>
    const int m_item_height = 40;

    Email_Battle_Info m_BattleReportInfo;

    Transform m_Grid;

    Transform m_Item;

    UILabel m_lbl_des;

    Transform m_CountItem;

    UILabel m_lbl_CountName;

    UILabel m_lbl_CountCont0;

    UILabel m_lbl_CountCont1;

    UILabel m_lbl_CountCont2;

    UIButton m_Btn_Back;

    /// <summary>
    /// Player blocks in creation order; Init_Army_Item reads the previous entry to anchor the next
    /// block below it.
    /// </summary>
    List<Transform> List_Item = new List<Transform>();

    /// <summary>
    /// Attacker troops grouped by userid, one Army_Info per before_attack entry.
    /// </summary>
    Dictionary<int, List<Army_Info>> Dic_Army_info = new Dictionary<int, List<Army_Info>>();

    /// <summary>
    /// Defender troops grouped by userid, filled the same way from before_defense.
    /// </summary>
    Dictionary<int, List<Army_Info>> Dic_D_Army_info = new Dictionary<int, List<Army_Info>>();


    private readonly string UIAssetName = "DetialReportUI";

    /// <summary>
    /// Number of blocks created so far; it equals List_Item.Count, so list_cout - 1 indexes the
    /// previous block.
    /// </summary>
    int list_cout = 0;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The asset is requested with onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener() { }
    protected override void fillContent()
    {
        InitFields();
    }

    protected override void handleLanguage() { }

    protected override void removeEventListener() { }

    protected override void afterFillContent() { }

    public override void Dispose()
    {
        base.Dispose();
    }

    void InitFields()
    {
        getChild("BlackBg/lbl_name").GetComponent<UILabel>().text = I18N.T("ui_report_14");
        m_Grid = getChild("Report_Grid/Panel/Grid");
        // ArmyItem and Countitem act as templates: their labels are written first and then
        // instantiated per player and per troop.
        m_Item = getChild("ArmyItem");
        m_lbl_des = m_Item.transform.FindChild("lbl_des").GetComponent<UILabel>();
        getElement<UILabel>(m_Item.transform,"title/lbl_name/lbl").text = I18N.T("ui_report_21");
        getElement<UILabel>(m_Item.transform,"title/lbl_cont0/lbl").text = I18N.T("ui_report_12");
        getElement<UILabel>(m_Item.transform, "title/lbl_cont1/lbl").text = I18N.T("ui_report_10");
        getElement<UILabel>(m_Item.transform,"title/lbl_cont2/lbl").text = I18N.T("ui_report_11");

        m_CountItem = getChild("Countitem");
        m_lbl_CountName = getElement<UILabel>(m_CountItem.transform, "lbl_name/lbl");
        m_lbl_CountCont0 = getElement<UILabel>(m_CountItem.transform, "lbl_cont0/lbl");
        m_lbl_CountCont1 = getElement<UILabel>(m_CountItem.transform, "lbl_cont1/lbl");
        m_lbl_CountCont2 = getElement<UILabel>(m_CountItem.transform, "lbl_cont2/lbl");

        m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
        SetButtonClickEvent(m_Btn_Back, OnClosePanel);


        Init();
    }

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }
    void Init()
    {
        // The report passed in as argument data drives every step below.
        m_BattleReportInfo = GetArgData<Email_Battle_Info>();

        Fill_Army_Info();
    }

    void Fill_Army_Info()
    {
        // Each before_attack entry yields one row, even when no after_attack entry matches it.
        for (int i = 0; i < m_BattleReportInfo.before_attack.Count; i++)
        {
            if (!Dic_Army_info.ContainsKey(m_BattleReportInfo.before_attack[i].userid))
            {
                Dic_Army_info.Add(m_BattleReportInfo.before_attack[i].userid, new List<Army_Info>() { });
            }
            // If no after_attack entry matches on both AID and userid, this fresh Army_Info is
            // added as it is; if several match, the last one wins.
            Army_Info info = new Army_Info();
            for (int j = 0; j < m_BattleReportInfo.after_attack.Count; j++)
            {
                if (m_BattleReportInfo.after_attack[j].AID == m_BattleReportInfo.before_attack[i].AID
                     && m_BattleReportInfo.after_attack[j].userid == m_BattleReportInfo.before_attack[i].userid)
                {
                    info.AID = m_BattleReportInfo.before_attack[i].AID;
                    // Counts come from the after-battle entry; the before entry only decides which
                    // rows exist and in what order.
                    info.ACount = m_BattleReportInfo.after_attack[j].ACount;
                    info.hurtCont = m_BattleReportInfo.after_attack[j].hurtCont;
                    info.DeadCont = m_BattleReportInfo.after_attack[j].DeadCont;
                }
            }
            Dic_Army_info[m_BattleReportInfo.before_attack[i].userid].Add(info);
        }
        // Defence rows are paired the same way, on AID and userid.
        for (int i = 0; i < m_BattleReportInfo.before_defense.Count; i++)
        {
            if (!Dic_D_Army_info.ContainsKey(m_BattleReportInfo.before_defense[i].userid))
            {
                Dic_D_Army_info.Add(m_BattleReportInfo.before_defense[i].userid, new List<Army_Info>() { });
            }
            Army_Info info = new Army_Info();
            for (int j = 0; j < m_BattleReportInfo.after_defense.Count; j++)
            {
                if (m_BattleReportInfo.before_defense[i].AID == m_BattleReportInfo.after_defense[j].AID
                     && m_BattleReportInfo.before_defense[i].userid == m_BattleReportInfo.after_defense[j].userid)
                {
                    info.AID = m_BattleReportInfo.after_defense[j].AID;
                    info.ACount = m_BattleReportInfo.after_defense[j].ACount;
                    info.hurtCont = m_BattleReportInfo.after_defense[j].hurtCont;
                    info.DeadCont = m_BattleReportInfo.after_defense[j].DeadCont;
                }
            }
            Dic_D_Army_info[m_BattleReportInfo.before_defense[i].userid].Add(info);
        }

        Init_Army();
    }


    void Init_Army()
    {
        foreach (KeyValuePair<int, List<Army_Info>> item in Dic_Army_info)
        {
            if (m_BattleReportInfo.attack_user_id == item.Key)
            {
                // The heading goes into the template label before Init_Army_Item instantiates the
                // template, so each new block carries the heading set for its player.
                m_lbl_des.text = string.Format(I18N.T("ui_report_15"), m_BattleReportInfo.attack_player_name);
            }
            else
            {
                // Other attackers are looked up by id in A_member_list; with no match the label
                // keeps the previous player's text.
                for (int i = 0; i < m_BattleReportInfo.A_member_list.Count; i++)
                {
                    if (m_BattleReportInfo.A_member_list[i]._id == item.Key)
                    {
                        m_lbl_des.text = string.Format(I18N.T("ui_report_15"), m_BattleReportInfo.A_member_list[i]._Name);
                        break;
                    }
                }
            }
            // For this battle type, every attacker group's heading is replaced by the camp name
            // looked up with attack_user_id.
            if (m_BattleReportInfo.battletype == (int)BattleType.PARKMON)//攻打蛮族营地
            {
                m_lbl_des.text = FGetTableValue.Get_Barbarian_camp_Name(m_BattleReportInfo.attack_user_id.ToString());
            }

            Init_Army_Item(item.Value);
        }

        foreach (KeyValuePair<int, List<Army_Info>> item in Dic_D_Army_info)
        {
            // Every defender group gets the same heading, built from defense_user_name.
            m_lbl_des.text = string.Format(I18N.T("ui_report_15_1"), m_BattleReportInfo.defense_user_name);
            Init_Army_Item(item.Value);
        }
    }

    void Init_Army_Item(List<Army_Info> _info)
    {
        Transform _item = m_Item.InstantiateObj();
        UIGrid _Grid = _item.FindChild("ArmyGrid").GetComponent<UIGrid>();
        UIWidget _spr = _item.FindChild("Spr_bg").GetComponent<UIWidget>();
        // One row per troop plus one more, e.g. 3 troops give 40 * (3 + 1) = 160.
        _spr.height = m_item_height * (_info.Count + 1);
        for (int i = 0; i < _info.Count; i++)
        {
            Init_Count_Item(_info[i], _Grid);
        }
        // Asks the NGUI grid to lay out the newly added count rows.
        _Grid.repositionNow = true;


        List_Item.Add(_item);
        UIUsefulTool.SetGridChild(_item, m_Grid, true);

        UIWidget ui_widget = _item.GetComponent<UIWidget>();

        if (list_cout > 0)
        {
            // Relative 0 ties this block's top edge to the previous block's bottom edge, and -10
            // leaves a 10-unit gap; the first block keeps its own anchor.
            ui_widget.topAnchor.Set(List_Item[list_cout - 1].transform, 0, -10);
        }

        list_cout++;
    }


    /// <summary>
    /// 填充士兵信息
    /// </summary>
    void Init_Count_Item(Army_Info _info, UIGrid _Grid)
    {
        // The shared Countitem labels are filled before the template is instantiated, so each new
        // row holds this troop's values; the name comes from key_name in the fight_arms table.
        m_lbl_CountName.text = I18N.T(ConfigMgr.Instance.getValue(_info.AID, "key_name", "fight_arms"));
        // N0 adds group separators and no decimals, e.g. 12345 becomes 12,345 in an English
        // culture.
        m_lbl_CountCont0.text = _info.ACount.ToString("N0");
        m_lbl_CountCont1.text = _info.hurtCont.ToString("N0");
        m_lbl_CountCont2.text = _info.DeadCont.ToString("N0");

        Transform _item = m_CountItem.InstantiateObj();
        UIUsefulTool.SetGridChild(_item, _Grid.transform, true);

    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    void OnClosePanel()
    {
        // Shows the battle report page again before this panel closes.
        UIMgr.Instance.Show(EUIPage.UI_BattleReport, null);
        Close();
    }
}
