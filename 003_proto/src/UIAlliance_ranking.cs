/*
 * Shows the weekly alliance donation ranking: the top list passed in as the open argument, the
 * current Monday-to-Sunday date range, the player's own rank, and the player's donation totals by
 * source. fillContent hides the three donate pages beneath. InitFields then localizes labels,
 * wires the buttons and the help press, and builds the rank rows and totals. afterFillContent
 * sends a weekly-contribution rank request, and the Alli_donate_Top_100 event reply sets the
 * own-rank label. Return shows the hidden pages again, while Close all clears the UI panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_ranking : UIBase
{
    readonly string UIAssetName = "Alliance_rankingUI";
    UILabel m_my_Rank;

    Transform m_Item;
    Transform help;
    UISprite m_Spr_Icon;
    UILabel m_lbl_Rank;
    UILabel m_lbl_Name;
    UILabel m_lbl_Num;
    UIGrid m_Grid;

    /// <summary>
    /// Container of the per-source total rows, each with Lbl_des and Lbl_num children.
    /// </summary>
    Transform m_My_Grid;
    //排行列表
    List<Alliance_Donate_Randking_info> Lis_Donate_Rank = new List<Alliance_Donate_Randking_info>();
    //我的捐助列表
    List<Int64> Lis_My_Donate = new List<Int64>(); 

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>((int)EUIEventID.Alli_donate_Top_100, Event_Init_My_Rank);
    }

    protected override void fillContent()
    {
        Lis_Donate_Rank = GetArgData<List<Alliance_Donate_Randking_info>>();
        Show_Hide_Page(false);
        InitFields();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>((int)EUIEventID.Alli_donate_Top_100, Event_Init_My_Rank);
    }

    protected override void afterFillContent()
    {
        // The reply arrives as Alli_donate_Top_100 and is handled by Event_Init_My_Rank, which
        // needs m_my_Rank already looked up in InitFields.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(Oreder_Type.oreder_type_week_contribute, 0);
    }

    public override void Dispose()
    {
        m_My_Grid = null;
        m_Item = null;
        m_Spr_Icon = null;
        m_lbl_Name = null;
        m_lbl_Num = null;
        m_lbl_Rank = null;
        m_Grid = null;
        base.Dispose();
    }

    void InitFields()
    {
        // The range uses the local clock, not server time.
        DateTime now = DateTime.Now;
        DayOfWeek dw = now.DayOfWeek;
        int weekday = (int)dw;
        //因为是以星期一为第一天，所以要判断weekday是否等于0，  
        //是则设置为7。 
        weekday = weekday > 0 ? weekday : 7;
        // Worked case: on a Wednesday weekday is 3, giving AddDays(-2), the Monday. On a Sunday 0
        // becomes 7, giving AddDays(-6), the Monday before. lastday is six days after that Monday.
        DateTime firstday = now.AddDays(1 - weekday);
        DateTime lastday = firstday.AddDays(6);

        getChild("Top/TopBg/Label").GetComponent<UILabel>().text = I18N.T("union_12");
        //主要信息
        getChild("Top_info/Title/Lbl_title").GetComponent<UILabel>().text = string.Format("{0:yyyy.MM.dd}-{1:yyyy.MM.dd}{2}",
                                                                                          firstday, lastday,
                                                                                          I18N.T("union_31"));
        getChild("Top_info/Btn_reward/Lbl_reward").GetComponent<UILabel>().text =I18N.T("union_32");
        //自己排名
        getChild("Top_info/Top_my/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_121");
        m_my_Rank = getElement<UILabel>("Top_info/Top_my/Lbl_num");
        
        help = getChild("Bottom_info/Btn_Help");
        // onPress fires on both press and release, and ClickHelp passes the pressed flag through
        // to the tip.
        UIEventListener.Get(help).onPress += ClickHelp;
        getChild("Bottom_info/Tiele_Bg/Lbl_weeks").GetComponent<UILabel>().text = I18N.T("union_33");

        m_My_Grid = getChild("Bottom_info/Gird");
        m_My_Grid.FindChild("Item_weeks/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_34");
        m_My_Grid.FindChild("Item_help/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_35");
        m_My_Grid.FindChild("Item_task/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_36");
        m_My_Grid.FindChild("Item_props/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_38");
        m_My_Grid.FindChild("Item_gold/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_39");
        m_My_Grid.FindChild("Item_resources/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_37");
        m_My_Grid.FindChild("Item_ceiling/Lbl_des").GetComponent<UILabel>().text = I18N.T("union_40");

        // Template row: Init_Rank writes into these labels and then clones the template, so each
        // clone carries the values written just before it.
        m_Item = getChild("Top_info/Item");
        m_Spr_Icon = m_Item.transform.FindChild("Icon_1").GetComponent<UISprite>();
        m_lbl_Name = m_Item.transform.FindChild("Lbl_name").GetComponent<UILabel>();
        m_lbl_Num = m_Item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_lbl_Rank = m_Item.transform.FindChild("Lbl_ranking").GetComponent<UILabel>();

        m_Grid = getChild("Top_info/view/Gird").GetComponent<UIGrid>();

        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Close"), Btn_CloseAll);
        SetButtonClickEvent(getElement<UIButton>("Top_info/Btn_reward"), Btn_Open_Reward);

        Init_Rank();
        Init_My_Donate();
    }

    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }

    void ClickHelp(GameObject go, bool pressed)
    {
        UIMgr.Instance.ExplainTips(I18N.T("union_200"), pressed, go.transform.position, TipDirection.Rb2Lt,false);
    }

    void Init_Rank()
    {
        //count -- 10
        int maxCount = 10;
        // An empty list adds no rows and leaves the grid as it was.
        if (Lis_Donate_Rank.Count <= 0 )
        {
            return;
        }
        // Caps the rows at 10: 4 entries give 4 rows, and 25 entries give 10.
        if (Lis_Donate_Rank.Count <= 10)
        {
            maxCount = Lis_Donate_Rank.Count;
        }
        for (int i = 0; i < maxCount; i++)
        {
            // The first three positions use medal sprites Ranking1 to Ranking3; from the fourth
            // on, the label shows the position, e.g. i 3 shows 4.
            if (i < 3)
            {
                m_Spr_Icon.gameObject.SetActive(true);
                m_lbl_Rank.gameObject.SetActive(false);
                m_Spr_Icon.spriteName = string.Format("Ranking{0}", i + 1);
            }
            else
            {
                m_Spr_Icon.gameObject.SetActive(false);
                m_lbl_Rank.gameObject.SetActive(true);
                m_lbl_Rank.text = (i+1).ToString();
            }
            m_lbl_Name.text = Lis_Donate_Rank[i]._Name;
            m_lbl_Num.text = Lis_Donate_Rank[i]._Num.ToString("N0");
            // The clone is taken after the labels are set, so it copies this entry's values.
            Transform item = m_Item.InstantiateObj();
            UIUsefulTool.SetGridChild(item, m_Grid.transform, true);
        }
        // Asks the NGUI grid to lay out the new children on its next update instead of at once.
        m_Grid.repositionNow = true;
    }

    void Init_My_Donate()
    {
        UserGameData user = DataMgr.Instance.UserData;
        // Totals are read from UserData once per fill and formatted with thousands separators;
        // they are not refreshed while the page stays open.
        m_My_Grid.FindChild("Item_weeks/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", user.AllianceConriTWeek);
        m_My_Grid.FindChild("Item_help/Lbl_num").GetComponent<UILabel>().text =  string.Format("{0:N0}", user.AllianceHelpDonate);
        m_My_Grid.FindChild("Item_task/Lbl_num").GetComponent<UILabel>().text =  string.Format("{0:N0}", user.AllianceTaskDonate);
        m_My_Grid.FindChild("Item_props/Lbl_num").GetComponent<UILabel>().text =  string.Format("{0:N0}", user.AlliancePropDonate);
        m_My_Grid.FindChild("Item_gold/Lbl_num").GetComponent<UILabel>().text =   string.Format("{0:N0}", user.AllianceGoldDonate);
        m_My_Grid.FindChild("Item_resources/Lbl_num").GetComponent<UILabel>().text =   string.Format("{0:N0}", user.AllianceResDonate);
        m_My_Grid.FindChild("Item_ceiling/Lbl_num").GetComponent<UILabel>().text = string.Format("{0:N0}", user.AllianceConriTWeekMax);
    }

    void Event_Init_My_Rank(CoreEvent<int> e)
    {
        // Ranks up to 100 are shown as a number; for example 101 shows the translated text
        // instead.
        if (e.Data <= 100)
        {
            m_my_Rank.text = e.Data.ToString();
        }
        else
        {
            m_my_Rank.text = I18N.T("union_120");
        }
    }

    public void Btn_Open_Reward()
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Rule_Pop, RulePopType.AllianceWeekRank);
    }

    public void Btn_ClosePanel()
    {
        Close();
        Show_Hide_Page(true);
    }

    public void Btn_CloseAll()
    {
        // Clears UI panels before closing; the pages hidden in fillContent are not shown again on
        // this path.
        UIMgr.Instance.ClearUIPanel();
        Close();
    }

    void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Statistic);
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Item);
            UIMgr.Instance.Show(EUIPage.UI_Alliance_Donate_Res);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Statistic);
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Item);
            UIMgr.Instance.Hide(EUIPage.UI_Alliance_Donate_Res);
        }
    }
}
