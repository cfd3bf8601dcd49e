// file:UIAlliance_Donate_Res.cs
// created:2015/05/15
// description:资源捐献-资源界面


using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Builds one donation card per resource (food, wood, stone, iron) by filling the widgets of a
/// template row and cloning it into a grid. It also runs a per-second countdown to the next price
/// update and shows the player's alliance capital, weekly contribution and weekly rank.
/// </summary>
public class UIAlliance_Donate_Res : UIBase
{
    #region 字段
    /// <summary>
    /// 资源捐献数据
    /// </summary>
    private Alliance_Donate_Res_Info m_Donate_info;
    /// <summary>
    /// 仓库等级
    /// </summary>
    private int m_WareHouse_Level = 0;
    /// <summary>
    /// 倒计时计数器
    /// </summary>
    private int time_count = 0;

    /// <summary>
    /// Progress bar for the share of the price refresh period that is left, with m_lbl_Time showing
    /// the remaining seconds.
    /// </summary>
    private UISlider m_Sli_Time;
    private UILabel m_lbl_Time;

    /// <summary>
    /// Template row. Its child widgets (the fields below) are rewritten for each resource just
    /// before it is cloned, so each clone keeps the text written at that moment.
    /// </summary>
    private Transform m_Item;
    private UISprite m_Spr_Item;
    private UISprite m_Spr_Item_Box;
    private UILabel m_lbl_Cur_Price;
    private UILabel m_lbl_Future_Price;
    private UILabel m_lbl_Min_Donat;
    private UISprite m_Icon_Arrow;

    /// <summary>
    /// Bottom bar labels. Capital and weekly contribution are filled once from DataMgr, and the
    /// rank is filled when the rank event arrives.
    /// </summary>
    private UILabel m_lbl_Capital;
    private UILabel m_lbl_Week_Donate;
    private UILabel m_lbl_Week_Rank;

    /// <summary>
    /// Parent of the cloned cards, which are positioned by the grid.
    /// </summary>
    private UIGrid m_Grid;
    /// <summary>
    /// 资源名称数组
    /// </summary>
    private string[] _keys = new string[] { "base_food", "base_wood", "base_stone", "base_iron" };
    /// <summary>
    /// 存储当前生成捐献的实体
    /// </summary>
    private List<Transform> m_Lis_Donate = new List<Transform>();
    /// <summary>
    /// 打开界面的资源路径
    /// </summary>
    private readonly string UIAssetName = "Alliance_Donate_ResUI";
    #endregion

    #region 重载
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loads the page layout from the "ui.ab" bundle, with onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void addEventListener()
    {
        // The int payload is written into the weekly rank label. The same delegate must be passed
        // to RemoveEventListener in removeEventListener.
        EventMgr.Instance.AddEventListener<int>(EventId.Alliance_Donate_Res_Item_Urgent, Event_Init_My_Rank);
    }
    protected override void fillContent()
    {
        m_Donate_info = GetArgData<Alliance_Donate_Res_Info>();
        // Seconds left until the next price update: the countdown recorded at gameRunTime minus
        // the game time elapsed since then. For example, 600 recorded at 100 s and opened at 130 s
        // gives 570. The result can be zero or negative, and the first tick then stops the
        // countdown.
        time_count = m_Donate_info.price_update_ltime - (int)(Time.time -m_Donate_info.gameRunTime);
        // Hides the alliance main page and offsets the main menu. Dispose reverses this with
        // Show_Hide_Page(true).
        Show_Hide_Page(false);
        // Must run after m_Donate_info and time_count are set, because Update_Time and
        // Init_Donate_Item read them.
        InitFields();
        // Asks for the player's own weekly contribution rank. The answer reaches the label later,
        // through the listener added in addEventListener.
        NetMgr.Instance.NetMsgAllianceCastle.Self_Order_Rank_Request(Oreder_Type.oreder_type_week_contribute, 0);
    }
    protected override void handleLanguage()
    {
    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EventId.Alliance_Donate_Res_Item_Urgent, Event_Init_My_Rank);
    }
    /// <summary>
    /// 初始化个人排名
    /// </summary>
    private void Event_Init_My_Rank(CoreEvent<int> arg)
    {
        // arg.Data fills the {0} placeholder of the localized text, followed by a trailing space.
        m_lbl_Week_Rank.text = string.Format(I18N.T("union_93") + " ", arg.Data);
    }
    protected override void afterFillContent()
    {
    }
    public override void Dispose()
    {
        // Stops the repeating countdown before the labels it writes are set to null below.
        CancelInvoke("updateTime");
        // Restores the main menu offset and the alliance main page hidden in fillContent.
        Show_Hide_Page(true);
        m_Donate_info = null;
        _keys = null;
        m_Sli_Time = null;
        m_lbl_Time = null;
        m_Item = null;
        m_Spr_Item = null;
        m_lbl_Cur_Price = null;
        m_lbl_Future_Price = null;
        m_lbl_Min_Donat = null;
        m_Icon_Arrow = null;
        m_lbl_Capital = null;
        m_lbl_Week_Donate = null;
        m_Grid = null;
        m_Lis_Donate = null;
        base.Dispose();
    }
    #endregion

    #region 方法
    /// <summary>
    /// 初始化
    /// </summary>
    private void InitFields()
    {
        // 仓库等级
        m_WareHouse_Level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[9];
        // 标题
        getChild("Top/Bg/lbl_Title").GetComponent<UILabel>().text = I18N.T("union_5");
        // 进度条
        m_Sli_Time = getChild("Top/pro").GetComponent<UISlider>();
        // Cached for updateTime, which rewrites it every second.
        m_lbl_Time = m_Sli_Time.transform.FindChild("Lbl_Time").GetComponent<UILabel>();
        m_Sli_Time.transform.FindChild("Lbl_des").GetComponent<UILabel>().text = I18N.T("union_13");
        // 捐献物品
        m_Item = getChild("Item");
        // These template widgets are overwritten four times by Init_Donate_Item, once per
        // resource.
        m_Spr_Item = m_Item.transform.FindChild("Icon").GetComponent<UISprite>();
        m_Spr_Item_Box = m_Item.transform.FindChild("Icon/Box").GetComponent<UISprite>();
        m_lbl_Cur_Price = m_Item.transform.FindChild("Lbl_contributionup").GetComponent<UILabel>();
        m_lbl_Future_Price = m_Item.transform.FindChild("Lbl_contribution").GetComponent<UILabel>();
        m_lbl_Min_Donat = m_Item.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        m_Icon_Arrow = m_Item.transform.FindChild("Icon_arrow").GetComponent<UISprite>();
        m_Item.transform.FindChild("Lbl_price_ternd").GetComponent<UILabel>().text = I18N.T("union_8");
        m_Item.transform.FindChild("Lbl_the_cuwent_price").GetComponent<UILabel>().text = I18N.T("union_6");
        m_Item.transform.FindChild("Butoon_donation/Label").GetComponent<UILabel>().text = I18N.T("union_14");
        m_Grid = getChild("Drag/Grid").GetComponent<UIGrid>();
        // 拥有资本
        m_lbl_Capital = getChild("Bottom/Frame/Lbl_capital").GetComponent<UILabel>();
        // 本周贡献
        m_lbl_Week_Donate = getChild("Bottom/Frame_1/Lbl_contribution").GetComponent<UILabel>();
        // 周排行
        m_lbl_Week_Rank = getChild("Bottom/Frame_2/Lbl_rank").GetComponent<UILabel>();

        // Return closes this page, and the ranking button requests the weekly contribution list.
        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);
        SetButtonClickEvent(getElement<UIButton>("Bottom/Btn_ranking"), Btn_Open_Rank);
        getElement<UILabel>("Bottom/Btn_ranking/Lbl_ranking").text = I18N.T("union_12");

        // Order matters: the countdown needs the slider and label found above, and the cards need
        // the template widgets and m_WareHouse_Level.
        Update_Time();
        Init_Donate_Item();
        Show_Capital_Donate();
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
        UserCastleInfo _castleInfo = DataMgr.CurCastleInfo;
        // Held amounts in the order food, wood, stone, iron. Index i lines up with _keys[i],
        // price_info[i] and item_bag id i + 1.
        long[] _userResArr = { _castleInfo.Res_food.CurrentNum, _castleInfo.Res_wood.CurrentNum, _castleInfo.Res_stone.CurrentNum, _castleInfo.Res_iron.CurrentNum};
        int _minRes = 0;
        // Fixed count of four, so price_info must hold at least four entries.
        for (int i = 0; i < 4; i++)
        {
            // Minimum donation for this resource at the current warehouse level, read from a table
            // string. int.Parse throws if the entry is not numeric.
            _minRes = int.Parse(FGetTableValue.Get_Union_Warehouse_string(m_WareHouse_Level, _keys[i]));
            m_Spr_Item.spriteName = FGetTableValue.Get_item_bag_Str(i + 1, "icon");
            m_Spr_Item_Box.spriteName = Utils.GetQ(FGetTableValue.Get_item_bag_Str(i + 1, "rare"));
            Utils.CreateItemCount(m_Spr_Item_Box, ConfigMgr.Instance.getTable("item_bag")[(i + 1) + ""], false, 0);
            // Key is the current price per _minRes units, shown as price, unit text, "/", then the
            // minimum.
            m_lbl_Cur_Price.text = string.Format("{0}{1}/{2}", m_Donate_info.price_info[i].Key, I18N.T("union_7"), _minRes);
            m_lbl_Future_Price.text = string.Format("{0}{1}", m_Donate_info.price_info[i].Value, I18N.T("union_7"));
            m_lbl_Min_Donat.text = string.Format("{0}{1:N0}", I18N.T("union_9"), _minRes);
            // Green arrow when the next price (Value) is not lower than the current one (Key),
            // otherwise red. For example, Key 120 and Value 150 gives green.
            if (m_Donate_info.price_info[i].Key <= m_Donate_info.price_info[i].Value)
                m_Icon_Arrow.spriteName = "LianMeng_Jiantou_Lv";
            else
                m_Icon_Arrow.spriteName = "LianMeng_Jiantou_Hong";
            // Cloned only after all widgets above hold this resource's values.
            Transform _item = m_Item.InstantiateObj();
            UIButton _btn_Donate = this.getElement<UIButton>(_item.transform, "Butoon_donation");
            // Below the minimum, the button is disabled and gets no handler. Otherwise a click
            // passes resource id i + 1 and the minimum to Btn_Open_Donate.
            if (_userResArr[i] < _minRes)
            {
                _btn_Donate.isEnabled = false;
            }
            else
            {
                SetButtonClickEvent(_btn_Donate, Btn_Open_Donate, i + 1, _minRes);
            }
            // Kept in resource order so that index i in Update_item matches price_info[i] and
            // _keys[i].
            m_Lis_Donate.Add(_item);
            _item.SetGridChild(m_Grid.transform);
        }
        // Asks the grid to lay out the cards once all four are added.
        m_Grid.repositionNow = true;
    }
    /// <summary>
    /// 刷新时间
    /// </summary>
    private void Update_Time()
    {
        // Shows the starting value at once. With a zero delay, updateTime also runs immediately,
        // so time_count drops by one as soon as the page opens.
        UnityEngineExtends.Convert_time(time_count, m_lbl_Time);
        InvokeRepeating("updateTime", 0, 1);
    }
    /// <summary>
    /// 更新时间
    /// </summary>
    private void updateTime()
    {
        time_count--;
        // At zero or below, the countdown stops and the bar empties. Nothing here reloads the
        // prices.
        if (time_count <= 0)
        {
            CancelInvoke("updateTime");
            m_lbl_Time.text = "0";
            m_Sli_Time.value = 0;
        }
        else
        {
            UnityEngineExtends.Convert_time(time_count, m_lbl_Time);
            // Fraction of the refresh period left. For example, 300 of 600 seconds gives 0.5. The
            // float cast keeps the division from truncating to 0.
            m_Sli_Time.value = (float)time_count / DataMgr.Instance.AlliaCasDataMgr.Price_Refresh_Time;
        }
    }
    /// <summary>
    /// 显示拥有捐献
    /// </summary>
    private void Show_Capital_Donate()
    {
        // N0 adds group separators, so 12345 shows as 12,345.
        m_lbl_Capital.text = string.Format("{0} {1:N0}", I18N.T("union_10"), DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold);
        m_lbl_Week_Donate.text = string.Format("{0} {1:N0}", I18N.T("union_11"), DataMgr.Instance.UserData.AllianceConriTWeek);
    }
    /// <summary>
    /// 刷新物品
    /// </summary>
    private void Update_item()
    {
        // Rewrites the labels of the existing clones in place and leaves their buttons alone. The
        // current price is written without the "/minimum" suffix, and Lbl_num gets the bare table
        // string without the prefix or N0 formatting.
        m_WareHouse_Level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[9];
        for (int i = 0; i < m_Lis_Donate.Count; i++)
        {
            m_Lis_Donate[i].transform.FindChild("Lbl_contributionup").GetComponent<UILabel>().text = 
                string.Format("{0}{1}", m_Donate_info.price_info[i].Key, I18N.T("union_7"));
            m_Lis_Donate[i].transform.FindChild("Lbl_contribution").GetComponent<UILabel>().text =
                string.Format("{0}{1}", m_Donate_info.price_info[i].Value, I18N.T("union_7"));
            m_Lis_Donate[i].transform.FindChild("Lbl_num").GetComponent<UILabel>().text = 
                FGetTableValue.Get_Union_Warehouse_string(m_WareHouse_Level, _keys[i]);
            if (m_Donate_info.price_info[i].Key <= m_Donate_info.price_info[i].Value)
                m_Lis_Donate[i].transform.FindChild("Icon_arrow").GetComponent<UISprite>().spriteName = "LianMeng_Jiantou_Lv";
            else
                m_Lis_Donate[i].transform.FindChild("Icon_arrow").GetComponent<UISprite>().spriteName = "LianMeng_Jiantou_Hong";
        }
    }
    /// <summary>
    /// 点击捐献
    /// </summary>
    /// <param name="_id"></param>
    public void Btn_Open_Donate(int _id, int _min)
    {
        // The chosen resource id (1 to 4) and its minimum are stored on the shared info object,
        // and the same object is handed to the popup, which reads _id and _min_Donate.
        m_Donate_info._id = _id;
        m_Donate_info._min_Donate = _min;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Alliance_Donate_ResPop, m_Donate_info);
    }
    /// <summary>
    /// 点击排行
    /// </summary>
    public void Btn_Open_Rank()
    {
        // Requests the weekly contribution list; the UI_Alliance_ranking page is passed along with
        // the request.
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
        // true restores the main menu and shows the alliance main page; false offsets the menu and
        // hides that page.
        if (_isShow)
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain, null);
        }
        else
        {
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
        }
    }
    #endregion
}
