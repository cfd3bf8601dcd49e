/*
 * Builds a donation list page from a single template row. After the UI asset loads, fillContent
 * reads the passed Alliance_Donate_Res_Info, offsets the main menu and calls InitFields.
 * InitFields fills the template row (m_Item) four times and clones it after each fill, so each
 * clone keeps one resource's icon, texts and owned count. The clones are kept in m_Lis_Donate in a
 * fixed order, which Update_item relies on when the resource amount event fires. A clone's button
 * writes its id into the shared info object and opens the popup page, and Dispose undoes the main
 * menu offset.
 */
using System.Collections.Generic;
using UnityEngine;
using Mathf = UnityEngine.Mathf;
public class UIAlliance_Donate_Item : UIBase
{
    /// <summary>
    /// Argument from the opener. Btn_Open_DonatePop overwrites its _id on each click before handing
    /// the object on, so the popup sees the id of the last row clicked.
    /// </summary>
    private Alliance_Donate_Res_Info m_Donate_info;
    /// <summary>
    /// Template row whose child widgets are rewritten by each Init_ItemN just before that method
    /// clones it.
    /// </summary>
    private UnityEngine.Transform m_Item;
    private UISprite m_Spr_Icon;
    private UISprite m_Spr_Icon_Box;
    private UILabel m_lbl_Name;
    private UILabel m_lbl_Des;
    private UILabel m_lbl_Num;
    private UILabel m_lbl_Capital;
    private UILabel m_lbl_Week_Donate;
    private UILabel m_lbl_Rank;
    private UIGrid m_Grid;
    /// <summary>
    /// Scratch count shared by the four Init_ItemN methods; it only holds the value from the most
    /// recent one.
    /// </summary>
    private long m_num;
    /// <summary>
    /// Cloned rows in build order: index 0 is item 14003, 1 is 14001, 2 is 14002 and 3 is gold.
    /// Update_item indexes this list directly, so the call order in Init_Donate_Item must not
    /// change.
    /// </summary>
    private List<UnityEngine.Transform> m_Lis_Donate = new List<UnityEngine.Transform>();
    private readonly string UIAssetName = "Alliance_Donate_ItemUI";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(EventEnum.ALLIANCE_RES_AMOUNT_CHANGE, Update_ADonate_Item_Page);
        EventMgr.Instance.AddEventListener<int>(EventEnum.ALLIANCE_MY_RANK_UPDATE, Event_Init_My_Rank);   
    }

    protected override void fillContent()
    {
        // Read before InitFields, because Btn_Open_DonatePop later writes into this same object.
        m_Donate_info = GetArgData<Alliance_Donate_Res_Info>();

        // Passing false makes Show_Hide_Page call Offset with true on the main menu page; Dispose
        // passes true to reverse it.
        Show_Hide_Page(false);

        InitFields();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(EventEnum.ALLIANCE_RES_AMOUNT_CHANGE, Update_ADonate_Item_Page);
        EventMgr.Instance.RemoveEventListener<int>(EventEnum.ALLIANCE_MY_RANK_UPDATE, Event_Init_My_Rank);    
    }

    protected override void afterFillContent()
    {
        // Sends a rank request with the weekly contribution type. The rank label is only filled
        // later, when ALLIANCE_MY_RANK_UPDATE reaches Event_Init_My_Rank.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(Oreder_Type.oreder_type_week_contribute, 2);
    }

    public override void Dispose()
    {
        CancelInvoke("updateTime");
        Show_Hide_Page(true);
        base.Dispose();
    }

    private void InitFields()
    {
        getChild("Top/Bg/lbl_Title").GetComponent<UILabel>().text = I18N.T("union_41");

        m_Item = getChild("Item");
        m_Spr_Icon = m_Item.transform.FindChild("Icon").GetComponent<UISprite>();
        m_Spr_Icon_Box = m_Item.transform.FindChild("Icon/Box").GetComponent<UISprite>();
        m_lbl_Name = m_Item.transform.FindChild("Lbl_Name").GetComponent<UILabel>();
        m_lbl_Des = m_Item.transform.FindChild("Lbl_Des").GetComponent<UILabel>();
        m_lbl_Num = m_Item.transform.FindChild("Lbl_Num").GetComponent<UILabel>();
        m_Item.transform.FindChild("Lbl_Count").GetComponent<UILabel>().text = I18N.T("union_50");

        m_Item.transform.FindChild("Butoon_donation/Label").GetComponent<UILabel>().text = I18N.T("union_14");

        getChild("Drag").transform.localPosition = new UnityEngine.Vector3(0, 60, 0);
        getChild("Bg_center").GetComponent<UISprite>().height = 1036;

        m_Grid = getChild("Drag/Grid").GetComponent<UIGrid>();

        m_lbl_Capital = getChild("Bottom/Frame/Lbl_capital").GetComponent<UILabel>();
        m_lbl_Week_Donate = getChild("Bottom/Frame_1/Lbl_contribution").GetComponent<UILabel>();
        m_lbl_Rank = this.getElement<UILabel>("Bottom/Frame_2/Lbl_contribution");

        SetButtonClickEvent(this.getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);
        SetButtonClickEvent(this.getElement<UIButton>("Bottom/Btn_ranking"), Btn_Open_Rank);

        this.getElement<UILabel>("Bottom/Btn_ranking/Lbl_ranking").text = I18N.T("union_12");

        // Needs m_Item and m_Grid, so it must stay after the lookups above.
        Init_Donate_Item();

        Show_Capital_Donate();
    }

    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }

    /// <summary>
    /// A rank of 0 shows the union_120 text inside the union_93 format instead of a number. For
    /// example, rank 5 shows 5, while rank 0 shows the union_120 string.
    /// </summary>
    private void Event_Init_My_Rank(CoreEvent<int> e)
    {
        if (e.Data != 0)
        {
            m_lbl_Rank.text = string.Format(I18N.T("union_93"),e.Data);
        }
        else
            m_lbl_Rank.text = string.Format(I18N.T("union_93"),I18N.T("union_120"));
    }

    private void Init_Donate_Item()
    {
        Init_Item0();
        Init_Item1();
        Init_Item2();
        Init_Item3();

        // Makes the grid lay out the clones that were just parented to it.
        m_Grid.repositionNow = true;
    }

    /// <summary>
    /// Fills the template from item_bag row 109 and the bag count of item 14003, clones it and sets
    /// up the clone's button. The next three methods repeat this pattern with other ids.
    /// </summary>
    private void Init_Item0()
    {
        m_num = ItemMgr.Instance.GetHaveCountByItemID_Bag(14003);

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(109, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(109, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["109"]);
        m_lbl_Name.text = I18N.T("union_42");
        m_lbl_Des.text = I18N.T("union_46");
        Init_Lable_Color(m_num, m_lbl_Num);

        // The clone is taken after the template is filled, so it carries these sprites and texts.
        // Its button is then configured on the clone, not on the template.
        UnityEngine.Transform hander = UnityEngineExtends.InstantiateObj(m_Item);
        // With none owned, the button is disabled but keeps the union_14 text. Otherwise a click
        // passes 14003 to Btn_Open_DonatePop.
        if (m_num == 0)
        {
            SetButtonDisable(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            SetButtonClickEvent(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), Btn_Open_DonatePop, 14003);
        }  
        m_Lis_Donate.Add(hander);

        UIUsefulTool.SetGridChild(hander, m_Grid.transform);
    }

    private void Init_Item1()
    {
        m_num = ItemMgr.Instance.GetHaveCountByItemID_Bag(14001);

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(107, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(107, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["107"]);
        m_lbl_Name.text = I18N.T("union_43");
        m_lbl_Des.text = I18N.T("union_47");
        Init_Lable_Color(m_num, m_lbl_Num);

        UnityEngine.Transform hander = UnityEngineExtends.InstantiateObj(m_Item);
        if (m_num == 0)
        {
            SetButtonDisable(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            SetButtonClickEvent(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), Btn_Open_DonatePop, 14001);
        }
        m_Lis_Donate.Add(hander);

        UIUsefulTool.SetGridChild(hander, m_Grid.transform);
    }

    private void Init_Item2()
    {
        m_num = ItemMgr.Instance.GetHaveCountByItemID_Bag(14002);

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(108, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(108, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["108"]);
        m_lbl_Name.text = I18N.T("union_44");
        m_lbl_Des.text = I18N.T("union_48");
        Init_Lable_Color(m_num, m_lbl_Num);

        UnityEngine.Transform hander = UnityEngineExtends.InstantiateObj(m_Item);

        if (m_num == 0)
        {
            SetButtonDisable(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            SetButtonClickEvent(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), Btn_Open_DonatePop, 14002);
        }
        m_Lis_Donate.Add(hander);

        UIUsefulTool.SetGridChild(hander, m_Grid.transform);
    }

    /// <summary>
    /// Gold row. The count comes from UserData.Gold instead of the bag, and a click passes 6, which
    /// the popup's Init_Page treats as gold.
    /// </summary>
    private void Init_Item3()
    {
        m_num = DataMgr.Instance.UserData.Gold;

        m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(106, "icon");
        m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(106, "rare"));
        Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")["106"]);
        m_lbl_Name.text = I18N.T("union_45");
        m_lbl_Des.text = I18N.T("union_49");
        Init_Lable_Color(m_num, m_lbl_Num);
        UnityEngine.Transform hander = UnityEngineExtends.InstantiateObj(m_Item);

        if (m_num == 0)
        {
            SetButtonDisable(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), I18N.T("union_14"));
        }
        else
        {
            SetButtonClickEvent(hander.transform.FindChild("Butoon_donation").GetComponent<UIButton>(), Btn_Open_DonatePop, 6);
        }

        m_Lis_Donate.Add(hander);

        UIUsefulTool.SetGridChild(hander, m_Grid.transform);
    }

    private void Show_Capital_Donate()
    {
        // {1:N0} adds group separators for the current culture; for example, 1234567 shows as
        // 1,234,567 under an English culture.
        m_lbl_Capital.text = string.Format("{0} {1:N0}", I18N.T("union_10"), DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_lbl_Week_Donate.text = string.Format("{0} {1:N0}", I18N.T("union_11"), DataMgr.Instance.UserData.AllianceConriTWeek);
    }

    /// <summary>
    /// The bool payload is ignored. Row counts and both totals are read again from the data
    /// managers.
    /// </summary>
    private void Update_ADonate_Item_Page(CoreEvent<bool> e)
    {
        Update_item();
        Show_Capital_Donate();
    }

    /// <summary>
    /// Only the count labels are rewritten, each found by child name in its clone. Button states
    /// and other texts stay as they were at build time.
    /// </summary>
    private void Update_item()
    {
        Init_Lable_Color(ItemMgr.Instance.GetHaveCountByItemID_Bag(14003), m_Lis_Donate[0].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
        Init_Lable_Color(ItemMgr.Instance.GetHaveCountByItemID_Bag(14001), m_Lis_Donate[1].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
        Init_Lable_Color(ItemMgr.Instance.GetHaveCountByItemID_Bag(14002), m_Lis_Donate[2].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
        Init_Lable_Color(DataMgr.Instance.UserData.Gold, m_Lis_Donate[3].transform.FindChild("Lbl_Num").GetComponent<UILabel>());
    }

    /// <summary>
    /// The id is 14003, 14001, 14002 or 6, as wired by the rows. It is written into the shared info
    /// object, which is then opened as the popup's argument.
    /// </summary>
    public void Btn_Open_DonatePop(int _Type)
    {
        m_Donate_info._id = _Type;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Alliance_Donate_ItemPop, m_Donate_info);
    }

    public void Btn_Open_Rank()
    {
        // Passes the ranking page enum along with the weekly contribution type to the list request
        // instead of opening the page here.
        NetMgr.Instance.NetMsgAllianceCastle.Order_List_Request(Oreder_Type.oreder_type_week_contribute, EUIPage.UI_Alliance_ranking);
    }

    public void Btn_ClosePanel()
    {
        Close();
    }

    /// <summary>
    /// Inverts its argument when calling Offset: true gives Offset(false) and false gives
    /// Offset(true).
    /// </summary>
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }

    /// <summary>
    /// Writes NGUI colour tags. Positive counts get the 381600 code and thousands separators; zero
    /// or negative counts get FF2200 and no grouping. For example, 2500 becomes [381600]2,500[-]
    /// and 0 becomes [FF2200]0[-].
    /// </summary>
    private void Init_Lable_Color(long _Num, UILabel _lbl)
    {
        if (_Num > 0)
        {
            _lbl.text = string.Format("[{0}]{1:N0}[-]", "381600", _Num);
        }
        else
        {
            _lbl.text = string.Format("[{0}]{1}[-]", "FF2200", _Num);
        }
    }
}
