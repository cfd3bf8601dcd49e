// file:UIAlliance_Donate_Statistic.cs
// created:2015/05/15
// description:资源捐献-统计界面


using UnityEngine;

/// <summary>
/// Lists nine donation items as cards cloned from a template row. A click on a card stores its item
/// id and requests the ranking list for that item. A separate button requests the weekly
/// contribution ranking.
/// </summary>
public class UIAlliance_Donate_Statistic : UIBase
{
    #region 字段
    /// <summary>
    /// 锚点Item
    /// </summary>
    private Transform m_Item;
    /// <summary>
    /// 资源图片
    /// </summary>
    private UISprite m_Spr_Icon;
    /// <summary>
    /// 资源边框
    /// </summary>
    private UISprite m_Spr_Icon_Box;
    /// <summary>
    /// 资源说明
    /// </summary>
    private UILabel m_lbl_case;
    /// <summary>
    /// 累计捐献
    /// </summary>
    private UILabel m_lbl_statistics;
    /// <summary>
    /// Grid
    /// </summary>
    private UIGrid m_Grid;

    /// <summary>
    /// 打开界面的资源路径
    /// </summary>
    private readonly string UIAssetName = "Alliance_Donate_Statistic";
    #endregion

    #region 重载
    public override void Open(UIData uidata, object data = null)
    {
        // Loads the page layout from the "ui.ab" bundle, with onLoadRes as the callback.
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void fillContent()
    {
        // Only offsets the main menu. This page does not hide the alliance main page.
        Show_Hide_Page(false);
        InitFields();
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
        // Undoes the main menu offset set in fillContent.
        Show_Hide_Page(true);
        m_Item = null;
        m_Spr_Icon = null;
        m_lbl_case = null;
        m_lbl_statistics = null;
        m_Grid = null;
        base.Dispose();
    }
    #endregion

    #region 方法
    /// <summary>
    /// 初始化
    /// </summary>
    private void InitFields()
    {
        getChild("Top/Bg/lbl_Title").GetComponent<UILabel>().text = I18N.T("union_22");
        m_Item = getChild("Item");
        // These template widgets are rewritten for each item before it is cloned.
        m_Spr_Icon = m_Item.transform.FindChild("Icon").GetComponent<UISprite>();
        m_Spr_Icon_Box = m_Item.transform.FindChild("Icon/Box").GetComponent<UISprite>();
        m_lbl_case = m_Item.transform.FindChild("Lbl_case").GetComponent<UILabel>();
        m_lbl_statistics = m_Item.transform.FindChild("Lbl_statistics").GetComponent<UILabel>();
        m_Grid = getChild("DragPanel/Grid").GetComponent<UIGrid>();

        // Return closes this page, and the ranking button requests the weekly contribution list.
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);
        SetButtonClickEvent(getElement<UIButton>("Btn_ranking"), Btn_Open_Rank);
        getElement<UILabel>("Btn_ranking/Lbl_ranking").text = I18N.T("union_12");

        Init_Donate_Item();
    }
    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }
    /// <summary>
    /// 初始化捐献物品
    /// </summary>
    private void Init_Donate_Item()
    {
        // Nine items with item_bag ids 101 to 109, paired with description keys
        // donation_description_1 to donation_description_9.
        for (int i = 0; i < 9; i++)
        {
            m_Spr_Icon.spriteName = FGetTableValue.Get_item_bag_Str(i + 101, "icon");
            m_Spr_Icon_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(i + 101, "rare"));
            Utils.CreateItemCount(m_Spr_Icon_Box, ConfigMgr.Instance.getTable("item_bag")[(i + 101) + ""], false, 0);
            m_lbl_statistics.text = I18N.T(FGetTableValue.Get_item_bag_Str(i + 101, "key_name"));
            m_lbl_case.text = I18N.T(string.Format("donation_description_{0}", i + 1));
            // Cloned after the widgets hold this item's icon, frame and text.
            Transform _item = m_Item.InstantiateObj();
            // The item id is passed as a string and parsed back to int in Btn_Open_Donate.
            SetButtonClickEvent(_item.transform.GetComponent<UIButton>(), Btn_Open_Donate, (i + 101).ToString());
            _item.SetGridChild(m_Grid.transform);
        }
        // Lays out the grid once all nine cards are added.
        m_Grid.repositionNow = true;
    }
    /// <summary>
    /// 点击捐赠
    /// </summary>
    public void Btn_Open_Donate(string _Type)
    {
        int _id = int.Parse(_Type);
        // The id is stored on the data manager before the request is sent.
        DataMgr.Instance.AlliaCasDataMgr.Donate_Show_Id = _id;
        // Each item id maps to its own ranking order type, whose list is requested for the
        // UI_Alliance_pop_Donate page.
        Oreder_Type _oreder = DataMgr.Instance.AlliaCasDataMgr.Get_Oreder_Type_By_Id(_id);
        NetMgr.Instance.NetMsgAllianceCastle.Order_List_Request(_oreder, EUIPage.UI_Alliance_pop_Donate);
    }
    /// <summary>
    /// 点击排行
    /// </summary>
    public void Btn_Open_Rank()
    {
        NetMgr.Instance.NetMsgAllianceCastle.Order_List_Request(Oreder_Type.oreder_type_week_contribute, EUIPage.UI_Alliance_ranking);
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Btn_ClosePanel()
    {
        Close();
    }
    /// <summary>
    /// 显示左边界面
    /// </summary>
    /// <param name="_isShow"></param>
    private void Show_Hide_Page(bool _isShow)
    {
        // true removes the main menu offset; false applies it.
        if (_isShow)
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }
    #endregion
}
