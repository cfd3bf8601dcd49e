/*
 * Shows an alliance resources summary in three sections: the league's gold, contract and draft
 * totals; a list of resource amounts passed in as `List<long>` when the window is opened; and the
 * current player's contribution and merit. The prefab loads asynchronously. `fillContent` reads
 * the passed list first, then fills the sections. The top section is filled first, then the middle
 * section, which can hide itself and move the bottom section up, then the bottom section.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_Resourcessituation : UIBase
{

    private bool Mid_Show = true;
    private UIButton btn_close;

    private Transform m_bottom_info;

    /// <summary>
    /// Local Y position the bottom section moves to when the middle section is hidden, filling its
    /// space.
    /// </summary>
    private float m_bottom_Y_POs = -154;

    private List<long> list_res = new List<long>();

    #region Ui框架
    public UIAlliance_Resourcessituation()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_ResourcessituationUI");
    }

    protected override void fillContent()
    {
        // The list must be read before `InitFields`, because `Init_MidInfo` reads its count and
        // values.
        list_res = GetArgData<List<long>>();
        InitFields();
    }

    /// <summary>
    /// Drops the list and section references before calling the base cleanup.
    /// </summary>
    public override void Dispose()
    {
        m_bottom_info = null;
        list_res = null;
        base.Dispose();
    }


    private void InitFields()
    {
        getChild("Top/TopBg/Label").GetComponent<UILabel>().text = I18N.T("union_104");
        btn_close = getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(btn_close, Btn_ClosePanel);
        SetButtonClickEvent(getElement<UIButton>("Btn_Rule"), Btn_Open_Rule);
        getElement<UILabel>("Btn_Rule/Lbl_reward").text = I18N.T("union_116");

        m_bottom_info = getChild("bottom_info");
        Init_TopInfo();
        Init_MidInfo();
        Init_BottomInfo();
    }
    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }
    private void Init_TopInfo()
    {

        Transform top_Info = getChild("Top_info");
        getElement<UILabel>(top_Info, "Title/Lbl_title").text = I18N.T("union_105");

        getElement<UILabel>(top_Info, "Gird/Item_1/Lbl_name").text = $"{I18N.T("donation_111")} :";
        getElement<UILabel>(top_Info, "Gird/Item_1/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold.ToString("N0");
        // The help button shows the tip on press and passes the press state through. The funds
        // limit is read from the warehouse table for the league's current level each time, so it
        // follows level changes while the window is open.
        UIEventListener.Get(getElement<Transform>(top_Info, "Gird/Item_1/Btn_Help")).onPress = (go, state) =>
        {
            int leagueLevel = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel;
            string num = FGetTableValue.Get_Union_Warehouse_string(leagueLevel, "funds_limit");
            UIMgr.Instance.ExplainTips(string.Format(I18N.T("union_195"), num), state, go.transform.position,
                TipDirection.Rt2Lb, false);
        };

        getElement<UILabel>(top_Info, "Gird/Item_2/Lbl_name").text = $"{I18N.T("donation_107")} :";
        getElement<UILabel>(top_Info, "Gird/Item_2/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueContract.ToString("N0");

        getElement<UILabel>(top_Info, "Gird/Item_3/Lbl_name").text = $"{I18N.T("donation_108")} :";
        getElement<UILabel>(top_Info, "Gird/Item_3/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueDraft.ToString("N0");
    }
    private void Init_MidInfo()
    {
        Transform mid_info = getChild("Mid_info");
        long num = 0;
        // Adds up every amount. If the total is zero or below, the whole middle section is hidden
        // and the bottom section moves up to `m_bottom_Y_POs`.
        for (int i = 0; i < list_res.Count; i++) num += list_res[i];
        if (num <= 0)
        {
            mid_info.gameObject.SetActive(false);
            m_bottom_info.localPosition = new Vector3(0, m_bottom_Y_POs, 0);
            return;
        }
        getElement<UILabel>(mid_info, "Tiele_Bg/Lbl_title").text = I18N.T("union_106");
        // Entry i fills `Gird/Item_{i+1}` with text key `union_{107+i}`. Example: three amounts
        // fill Item_1 to Item_3 with keys union_107, union_108 and union_109. The prefab therefore
        // needs one item node for each list entry.
        for (int i = 0; i < list_res.Count; i++)
        {
            getElement<UILabel>(mid_info, $"Gird/Item_{i + 1}/Lbl_name").text =
                $"{I18N.T(string.Format("union_{0}", 107 + i))} :";
            getElement<UILabel>(mid_info, $"Gird/Item_{i + 1}/Lbl_num").text = list_res[i].ToString("N0");
        }
    }
    private void Init_BottomInfo()
    {

        getElement<UILabel>(m_bottom_info, "Title/Lbl_title").text = I18N.T("union_115");

        getElement<UILabel>(m_bottom_info, "Gird/Item_1/Lbl_contribution").text = $"{I18N.T("donation_110")} :";
        getElement<UILabel>(m_bottom_info, "Gird/Item_1/Lbl_num").text = DataMgr.Instance.UserData.AllianceConri.ToString("N0");

        getElement<UILabel>(m_bottom_info, "Gird/Item_2/Lbl_Meritorious").text = $"{I18N.T("union_117")} :";
        getElement<UILabel>(m_bottom_info, "Gird/Item_2/Lbl_num").text = DataMgr.Instance.UserData.AllianceExplotit.ToString("N0");
    }

    /// <summary>
    /// 联盟奖励
    /// </summary>
    public void Btn_Open_Rule()
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Rule_Pop, RulePopType.AllianceDonate);
    }

    public void Btn_ClosePanel()
    {
        Close();
    }
    #endregion

}
