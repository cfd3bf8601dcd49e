/*
 * Shows the alliance trade order panel, which is built from the Alliance_Order_Info passed to
 * Open. A non-zero indent_id builds the order page with its craft items, three reward previews, a
 * progress countdown and a send button. Otherwise a blank page counts down to m_info.Update_Time.
 * Both countdowns share time_count and tick once a second through InvokeRepeating. When
 * ON_RECEIVE_ORDER_PRIZE fires, a reward popup is filled by cloning one template row into a grid,
 * and the clones are destroyed when the popup closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAlliance_ACC_Order : UIBase
{
    //界面元素
    private UISlider m_Sli_Time;
    private UILabel m_lbl_Time;
    private UILabel m_lbl_Blank_Time;
    private Transform m_Pop_Reward;
    private Transform m_Grid;
    private Transform m_Pop_item;
    private UISprite m_Pop_item_Icon;
    private UILabel m_Pop_item_Name;
    private UILabel m_Pop_item_Count;
    /// <summary>
    /// Remaining seconds for whichever countdown is running. Btn_Check_Material also reads it.
    /// </summary>
    private int time_count;
    /// <summary>
    /// Full duration of the in-progress craft, used as the divisor for the progress slider.
    /// </summary>
    private int Total_Time;
    /// <summary>
    /// Highest level of a business building in the current castle. It scales the reward previews.
    /// </summary>
    private float Acc_Level;
    /// <summary>
    /// Sum of the prize table "value" for every order item's quality, whatever the item's state.
    /// </summary>
    private float Total_Grade;
    private UIButton btn_close;

    private Alliance_Order_Info m_info = new Alliance_Order_Info();

    /// <summary>
    /// Cleared by any item in state 0 or 1, which leaves the send button disabled.
    /// </summary>
    private bool can_Send_Order = true;
    /// <summary>
    /// The popup's widgets are looked up once on the first reward and reused afterwards.
    /// </summary>
    private bool isFirst_Pop = true;
    /// <summary>
    /// Clones added to the popup grid, kept so that Btn_Close_Pop can destroy them.
    /// </summary>
    private List<Transform> List_Pop_Item = new List<Transform>();

    public UIAlliance_ACC_Order() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { "Alliance_ACC_OrderUI" });
    }

    #region 绑定事件
    protected override void addEventListener()
    {
        // Paired with removeEventListener so that Open_Pop stops receiving rewards once the panel
        // is torn down.
        EventMgr.Instance.AddEventListener<Indent_Reward_Info>(EventDefine.ON_RECEIVE_ORDER_PRIZE, Open_Pop);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<Indent_Reward_Info>(EventDefine.ON_RECEIVE_ORDER_PRIZE, Open_Pop);
    }
    #endregion

    #region 界面逻辑
    protected override void fillContent() {
        m_info = GetArgData<Alliance_Order_Info>();
        if (m_info != null)
        {
            InitFields();
        }
    }

    public override void Dispose()
    {
        m_info = null;
        m_Sli_Time = null;
        m_lbl_Time = null;
        m_lbl_Blank_Time = null;
        m_Pop_Reward = null;
        m_Grid = null;
        m_Pop_item = null;
        m_Pop_item_Icon = null;
        m_Pop_item_Name = null;
        m_Pop_item_Count = null;
        List_Pop_Item = null;
        base.Dispose();
    }

    /// <summary>
    /// Runs the close button's handlers. btn_close is assigned only in InitFields, which runs only
    /// when argument data was present.
    /// </summary>
    public override void ClickReturnBack()
    {
        EventDelegate.Execute(btn_close.onClick);
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
	private void InitFields()
    {
        // Read before either page is built, because the preview formulas in Init_PreReWard_Item
        // depend on it.
        Acc_Level = DataMgr.CurCastleInfo.BuildData.GetHighestLvByBuildType(BuildingType.btype_business);
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("union_trade_1");
        if (m_info.indent_id != 0)
        {
            Init_Page();
        }
        else
        {
            Init_Blank();
        }
        btn_close = getElement<UIButton>("Title/btn_Back");
        SetButtonClickEvent(btn_close, Btn_ClosePanel);
    }

    /// <summary>
    /// 当有订单到期显示订单子界面
    /// </summary>
    private void Init_Page()
    {
        Transform t_Mid = getChild("Mid");
        getElement<UILabel>(t_Mid, "Order_Upper_Panel/BG_upper/Item_Info").text = I18N.T("union_trade_4");
        Init_Order_Info();
    }

    #region 订单信息初始化
    /// <summary>
    /// 初始化订单信息
    /// </summary>
    private void Init_Order_Info()
    {
        // The order matters here. The item loop sets Total_Grade, can_Send_Order and time_count
        // before the previews, the slider and the send button read them. Items are matched to
        // children by the names "Info0", "Info1" and so on.
        Transform t_Mid = getChild("Mid/DragPanel_Order/Panel/Grid");
        for (int i = 0; i < m_info.list_Ainfo.Count; i++)
        {
            Init_Order_Item(t_Mid.FindChild("Info" + i), m_info.list_Ainfo[i]);
        }
        getElement<UILabel>(t_Mid, "Item_Title/lbl_Title").text = I18N.T("union_trade_7");
        for (int i = 0; i < 3; i++)
        {
            Init_PreReWard_Item(t_Mid.FindChild("Info" + i), i);
        }
        // Only a state 1 item sets time_count. If several items are in state 1, the last one sets
        // the countdown.
        if (time_count > 0)
        {
            Init_Slider();
        }
        Init_Send_Btn();
    }

    /// <summary>
    /// 初始化订单进度条
    /// </summary>
    private void Init_Slider()
    {
        Transform t_slider = getChild("BarUpper_BG");
        m_Sli_Time = getElement<UISlider>(t_slider, "ProgressBar");
        m_lbl_Time = getElement<UILabel>(t_slider, "ProgressBar/lbl_Time");
        getElement<UILabel>(t_slider, "ProgressBar/lbl_Name").text = I18N.T("");
        Update_Time();
        t_slider.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化发送按钮
    /// </summary>
    private void Init_Send_Btn()
    {
        UIButton m_Btn_Send = getElement<UIButton>("Mid/Order_Upper_Panel/BG_bottom/Btn_Start");
        getElement<UILabel>(m_Btn_Send.transform, "lbl_Start").text = I18N.T("union_trade_8");
        // The button is wired only when every item is in state 2 or an unhandled state.
        if (can_Send_Order)
        {
            SetButtonClickEvent(m_Btn_Send, Btn_Send_Order);
        }
        else
        {
            m_Btn_Send.isEnabled = false;
        }
    }
    /// <summary>
    /// 对工艺进行状态分类，分别显示不同状态
    /// </summary>
    /// <param name="trans">工艺Item</param>
    /// <param name="info">工艺</param>
	private void Init_Order_Item(Transform trans, Artware_Info info)
    {
        getElement<UISprite>(trans, "Item_Reward/Icon").spriteName = FGetTableValue.Get_Trade_Crafts_Str(info.table_id, "weight");
        getElement<UILabel>(trans, "Item_Reward/lbl_Name").text = I18N.T(FGetTableValue.Get_Trade_Crafts_Str(info.table_id, "key_name"));
        // State 0 shows a check button for the item's table_id. State 1 shows the in-progress
        // label and takes its countdown. State 2 shows a check mark. Any other state only adds to
        // the grade.
        switch (info.state)
        {
            case 0:
                can_Send_Order = false;
                UIButton m_Btn_Check = getElement<UIButton>(trans, "Item_Reward/Btn_Start");
                getElement<UILabel>(m_Btn_Check.transform, "lbl_Start").text = I18N.T("29");
                SetButtonClickEvent(m_Btn_Check, Btn_Check_Material, info.table_id);
                m_Btn_Check.gameObject.SetActive(true);
                break;
            case 1:
                can_Send_Order = false;
                UILabel m_lbl_Des = getElement<UILabel>(trans, "Item_Reward/lbl_Des");
                m_lbl_Des.text = I18N.T("union_trade_6");
                m_lbl_Des.gameObject.SetActive(true);
                time_count = (int)info.left_time;
                Total_Time = (int)info.total_time;
                break;
            case 2:
                trans.FindChild("Item_Reward/Check").gameObject.SetActive(true);
                break;
        }
        Total_Grade += float.Parse(FGetTableValue.Get_Trade_Prize_Str(info.quality, "value"));
    }

    /// <summary>
    /// 初始化预奖励
    /// </summary>
    /// <param name="trans">奖励Item</param>
    /// <param name="num">预奖励类型</param>
    private void Init_PreReWard_Item(Transform trans, int num)
    {
        // All three slots share Total_Grade * (0.8 + 0.2 * Acc_Level). With a grade of 10 and a
        // level of 5 that is 18, so slot 0 shows 18 * 0.25 * 200 = 900, slot 1 shows 18 * 0.5 * 80
        // = 720, and slot 2 with a table value of 3 shows 18 * 0.5 / 3 = 3. Each is printed with
        // one decimal.
        int m_Id = 0;
        float m_Count = 0;
        switch (num)
        {
            case 0:
                m_Id = 105;
                m_Count = Total_Grade * (0.8f + Acc_Level * 0.2f) * 0.25f * 200;
                break;
            case 1:
                m_Id = 108;
                m_Count = Total_Grade * (0.8f + Acc_Level * 0.2f) * 0.5f * 80;
                break;
            case 2:
                m_Id = m_info.Reward_id;
                float m_Value = float.Parse(FGetTableValue.Get_Trade_Order_Str(m_Id, "value"));
                m_Count = Total_Grade * (0.8f + Acc_Level * 0.2f) * 0.5f / m_Value;
                break;
        }
        getElement<UISprite>(trans, "Icon").spriteName = FGetTableValue.Get_item_bag_Str(m_Id, "icon");
        getElement<UILabel>(trans, "lbl_Name").text = I18N.T(FGetTableValue.Get_item_bag_Str(m_Id, "key_name"));
        getElement<UILabel>(trans, "lbl_Des").text = m_Count.ToString("N1");
    }

    #endregion

    /// <summary>
    /// 当没有订单或者订单未到期，显示子界面
    /// </summary>
    private void Init_Blank()
    {
        getChild("Mid").gameObject.SetActive(false);
        Transform t_Blank = getChild("Blank");
        getElement<UILabel>(t_Blank, "Lbl_Dis").text = I18N.T("union_trade_2");
        getElement<UILabel>(t_Blank, "Lbl_T_Dis").text = I18N.T("union_trade_3");
        // Reuses the shared counter, so this page and the order page never count at the same time.
        time_count = m_info.Update_Time;
        m_lbl_Blank_Time = getElement<UILabel>(t_Blank, "Lbl_Time");
        Update_Blank_Time();
        t_Blank.gameObject.SetActive(true);
    }
    /// <summary>
    /// 初始化奖励弹窗
    /// </summary>
    /// <param name="info">预奖励信息</param>
	private void Init_Reward_Pop(Indent_Reward_Info info)
    {
        // After the first call the cached parts are reused, and each call appends four new rows to
        // the grid.
        if (isFirst_Pop)
        {
            isFirst_Pop = false;
            m_Pop_Reward = getChild("Pop_Reward");
            m_Grid = m_Pop_Reward.FindChild("TopPanle/DragPanel/Panel/Grid");
            getElement<UILabel>(m_Pop_Reward, "temp_BG/PosName").text = I18N.T("union_trade_9");
            UIButton m_Btn_Close_Pop = getElement<UIButton>(m_Pop_Reward, "BtnPurchase");
            getElement<UILabel>(m_Btn_Close_Pop.transform, "Label").text = I18N.T("research_16");
            SetButtonClickEvent(m_Btn_Close_Pop, Btn_Close_Pop);
            m_Pop_item = m_Pop_Reward.FindChild("TopPanle/Info");
            m_Pop_item_Icon = getElement<UISprite>(m_Pop_item, "Icon_Prop");
            m_Pop_item_Name = getElement<UILabel>(m_Pop_item, "Label_Name");
            m_Pop_item_Count = getElement<UILabel>(m_Pop_item, "Label_SilverCoin");
        }
        Init_ReWard_Item(105, info.silver, 0);
        Init_ReWard_Item(111, info.leagueFund, 0);
        Init_ReWard_Item(108, info.manuscript, 1);
        Init_ReWard_Item(info.itemID, info.itemCount, 1);
        // repositionNow asks the UIGrid to lay out the newly added clones.
        m_Grid.GetComponent<UIGrid>().repositionNow = true;
        m_Pop_Reward.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化奖励预览奖励item
    /// </summary>
    /// <param name="id">道具id</param>
    /// <param name="count">数量</param>
    /// <param name="type">类型</param>
	private void Init_ReWard_Item(int id, int count, int type)
    {
        // Type 0 prints a plain grouped number, and type 1 adds an "X" prefix, so 12345 becomes
        // "X12,345" under a culture that uses commas. Grouping follows the current culture.
        switch (type)
        {
            case 0:
                m_Pop_item_Count.text = count.ToString("N0");
                break;
            case 1:
                m_Pop_item_Count.text = string.Format("X{0:N0}", count);
                break;
        }
        // The single template row is filled and then cloned, so each clone keeps the values it had
        // when it was cloned, and the template is overwritten for the next row.
        m_Pop_item_Icon.spriteName = FGetTableValue.Get_item_bag_Str(id, "icon");
        m_Pop_item_Name.text = I18N.T(FGetTableValue.Get_item_bag_Str(id, "key_name"));
        Transform transform = m_Pop_item.InstantiateObj();
        UIUsefulTool.SetGridChild(transform, m_Grid, true);
        List_Pop_Item.Add(transform);
    }

    /// <summary>
    /// 更新进度条时间
    /// </summary>
	private void Update_Time()
    {
        // Draws the starting value at once. The method name is passed as a string, so renaming
        // UpdateTime would break both InvokeRepeating and CancelInvoke without a compile error.
        time_count.Convert_time(m_lbl_Time);
        InvokeRepeating("UpdateTime", 0, 1f);
    }

    /// <summary>
    /// Invoke回调更新时间
    /// </summary>
    protected void UpdateTime()
    {
        // For example, with 90 left of a Total_Time of 120, one tick leaves 89 and the slider
        // shows 89 / 120 ≈ 0.74. At zero or below the repeat stops and the display resets.
        time_count--;
        if (time_count <= 0)
        {
            CancelInvoke("UpdateTime");
            m_lbl_Time.text = "00:00:00";
            m_Sli_Time.value = 0;
        }
        else
        {
            time_count.Convert_time(m_lbl_Time);
            m_Sli_Time.value = (float)time_count / Total_Time;
        }
    }

    /// <summary>
    /// 更新订单等待时间
    /// </summary>
    private void Update_Blank_Time()
    {
        time_count.Convert_time(m_lbl_Blank_Time);
        InvokeRepeating("UpdateBlankTime", 0, 1f);
    }

    /// <summary>
    /// Invoke回调更新时间
    /// </summary>
    protected void UpdateBlankTime()
    {
        // Same countdown as UpdateTime, but for the blank page's label only, with no slider.
        time_count--;
        if (time_count <= 0)
        {
            CancelInvoke("UpdateBlankTime");
            m_lbl_Blank_Time.text = "00:00:00";
        }
        else
        {
            time_count.Convert_time(m_lbl_Blank_Time);
        }
    }

    /// <summary>
    ///检查材料
    /// </summary>
    private void Btn_Check_Material(int id)
    {
        // The request flag is true only once the shared countdown has reached zero.
        if (time_count > 0)
        {
            NetMgr.Instance.UINetAlliaceMsg.League_Artware_List_Request(id, false);
        }
        else
        {
            NetMgr.Instance.UINetAlliaceMsg.League_Artware_List_Request(id, true);
        }
    }

    /// <summary>
    /// 发送订单
    /// </summary>
    private void Btn_Send_Order()
    {
        // Asks the server to finish the order identified by m_info.indent_id.
        NetMgr.Instance.UINetAlliaceMsg.League_Indent_Finish_Request(m_info.indent_id);
    }

    /// <summary>
    /// 点击关闭界面
    /// </summary>
    private void Btn_ClosePanel()
    {
        Close();
    }
    /// <summary>
    /// 点击关闭弹窗
    /// </summary>
    private void Btn_Close_Pop()
    {
        m_Pop_Reward.gameObject.SetActive(false);
        // The null check skips entries whose objects are already gone. Clearing the list lets the
        // next popup start with an empty tracking list.
        for (int i = 0; i < List_Pop_Item.Count; i++)
        {
            if (List_Pop_Item[i] != null)
            {
                List_Pop_Item[i].DestroyObj();
            }
        }
        List_Pop_Item.Clear();
    }

    private void Open_Pop(CoreEvent<Indent_Reward_Info> e)
    {
        Init_Reward_Pop(e.Data);
    }
    #endregion
}
