/*
 * Runs a magic-card treasure chest screen. After the asset loads, fillContent reads the
 * MagicAllBoxInfo argument, resolves the controls and builds five reusable row objects, then
 * populates the free box, the gold (LegenBox) box, the owned-box list, the buyable-box grid and
 * the purchase popup. Owned boxes scroll through a UIWrapContent that recycles the five rows; its
 * onInitializeItem callback records m_index and m_lastindex, which Update_Have_Box and Judge_Tips
 * compare to tell the scroll direction. MagicBox_AllUpdate events refresh only the part named by
 * the event's Type, and gold changes recolour the buy prices. One popup serves both buying and
 * using, and m_Pop_Buy_id holds the chosen item id until a popup button sends the request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 魔卡-宝箱
/// </summary>
public class UIMagicCards_Treasure : UIBase
{

    /// <summary>
    /// Number of row objects built once and recycled by the wrap content. Each row holds three box
    /// buttons, Box0 to Box2.
    /// </summary>
    private const int _column = 5;

    /// <summary>
    /// Replaced as a whole by a Type 0 update and one field at a time by Types 1 to 3 in
    /// Update_Box.
    /// </summary>
    private MagicAllBoxInfo m_info = new MagicAllBoxInfo();

    private readonly string UIAssetName = "MagicCards_TreasureUI";

    #region UI控件

    private UILabel goldLabel;   //银币

    private UIScrollBar m_Scroll_Bar;   //可拖动的滚动条
    private GameObject m_Tips;   //滚动条展示

    //免费宝箱
    private UIButton m_Free_Box;
    private UILabel m_lbl_Free_Count;
    private UILabel m_lbl_Free_Name;
    private UILabel m_lbl_Free_Time;
    private GameObject m_Free_Fx;
    //金币宝箱
    private UIButton m_Glod_Box;
    private UILabel m_lbl_Glod_Name;
    private UILabel m_lbl_Glod_Time;
    private GameObject m_Gold_Fx;

    //拥有宝箱的grid
    private UIWrapContent m_UIWrap_tab;
    private UIGrid m_Grid;
    private Transform m_Item;

    //可购买宝箱grid
    private UIGrid m_Buy_Grid;
    private Transform m_Buy_Item;
    private UISprite m_Buy_Icon;

    /// <summary>
    /// Scaled by Constants.Screen_Scale in fillContent after InitFields has run; for example, a
    /// scale of 1.5 turns 214 into 321. The grid's cellHeight is scaled separately from the literal
    /// 214f.
    /// </summary>
    private int Item_Height = 214;

    /// <summary>
    /// Seconds left on the free-box countdown; Update_Free_Box_Time lowers it by one on each tick.
    /// </summary>
    private int m_Free_Box_Time;

    #endregion
    /// <summary>
    /// Index last passed to onInitializeItem, or -1 before the wrap content has placed any row.
    /// m_lastindex keeps the previous value, so comparing the two gives the scroll direction.
    /// </summary>
    private Int32 m_index = -1;
    private Int32 m_lastindex = -1;

    private List<Magic_Treasure_Info> List_Box_Column = new List<Magic_Treasure_Info>();   //拥有的列

    /// <summary>
    /// Maps an item_shop id to its pricegold. Get_All_CanBuy_Box rebuilds it, and Open_Buy_Pop
    /// reads prices from it.
    /// </summary>
    private Dictionary<Int32, Int32> Dic_CanBuy_Box = new Dictionary<Int32, Int32>();    //可购买的宝箱
    private List<Magic_BuyBox_Info> List_CanBuy_Box = new List<Magic_BuyBox_Info>();    //可购买宝箱item

    #region 购买弹窗

    private GameObject m_Pop;
    private UILabel m_Pop_Title;
    private UISprite m_Pop_Icon;
    private UILabel m_Pop_Dis;
    private UILabel m_Pop_Money;

    /// <summary>
    /// Item id the popup acts on. Open_Buy_Pop or Open_Use_Pop sets it, and the buy or use button
    /// sends it.
    /// </summary>
    private Int32 m_Pop_Buy_id;
    private UIButton m_Btn_Buy;
    private UIButton m_Btn_Use;

    #endregion

    #region 基类函数   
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
        // Both gold handlers are added with += and removed in removeEventListener. Each open
        // therefore needs the matching remove, or the handlers fire more than once.
        EventMgr.Instance.AddEventListener<MagicAllBoxInfo>(GameEvent.MagicBox_AllUpdate, Update_Box);

        EventSysteam.UpdateUserGold += Update_Buy_box_Event;
        EventSysteam.UpdateUserGold += ShowGold;
    }
    protected override void fillContent()
    {
        // Must run before InitFields, because Init at the end of InitFields reads m_info.
        m_info = GetArgData<MagicAllBoxInfo>();
        InitFields();
        Item_Height = (int)(Item_Height * Constants.Screen_Scale);
    }
    protected override void handleLanguage()
    {

    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<MagicAllBoxInfo>(GameEvent.MagicBox_AllUpdate, Update_Box);

        EventSysteam.UpdateUserGold -= Update_Buy_box_Event;
        EventSysteam.UpdateUserGold -= ShowGold;
    }
    protected override void afterFillContent()
    {
        // Puts the buy grid's scroll view back at its start position once content is filled.
        m_Buy_Grid.transform.parent.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
        //检查引导
        GuideConstants.Start("1701", 91701);
    }
    public override void Dispose()
    {
        NetMgr.Instance.UINetMagicMsg.need_Do_Something = false;
        base.Dispose();
    }
    #endregion

    private void InitFields()
    {

        BtnCharge = this.getElement<UIButton>("Title/Btn_Charge");
        goldLabel = this.getElement<UILabel>(BtnCharge.transform, "Label");
        // ShowGold ignores its argument and reads UserData.Gold directly.
        ShowGold(0);
        getChild("Title/lbl_name").GetComponent<UILabel>().text = I18N.T("city_interior_16");
        SetButtonClickEvent(getChild("Title/Btn_Back").GetComponent<UIButton>(), OnClosePanel);

        //上
        Transform Upper = getChild("Upper");
        m_Free_Box = this.getElement<UIButton>(Upper, "Box_L/Left");
        m_lbl_Free_Count = this.getElement<UILabel>(Upper, "Box_L/Lbl_Count");
        m_lbl_Free_Name = this.getElement<UILabel>(Upper, "Box_L/Label_Name");
        m_lbl_Free_Time = this.getElement<UILabel>(Upper, "Box_L/Sprite/Label");
        m_Free_Fx = Upper.FindChild("Box_L/Icon/FX_UI045").gameObject;
        UIEventListener.Get(m_Free_Box).onClick = Get_Free_Box_Reward;

        m_Glod_Box = this.getElement<UIButton>(Upper, "Box_R/Right");
        m_lbl_Glod_Name = this.getElement<UILabel>(Upper, "Box_R/Label_Name");
        m_lbl_Glod_Time = this.getElement<UILabel>(Upper, "Box_R/Sprite/Label");
        m_Gold_Fx = Upper.FindChild("Box_R/Icon/FX_UI045").gameObject;
        this.getElement<UILabel>(Upper, "Box_R/Label_info").text = I18N.T("magic_name_50");
        UIEventListener.Get(m_Glod_Box).onClick = Get_Gold_Box_Reward;

        //中间已经拥有的宝箱
        m_Grid = getChild("Mid/DragPanel_Grid/Panel/Grid").GetComponent<UIGrid>();
        m_UIWrap_tab = m_Grid.transform.GetComponent<UIWrapContent>();
        m_Grid.cellHeight = 214f * Constants.Screen_Scale;
        m_Item = getChild("Mid/Info");

        //下可购买的宝箱
        m_Buy_Grid = getChild("bottom/DragPanel/Panel/Grid").GetComponent<UIGrid>();
        m_Buy_Item = getChild("bottom/Item");
        m_Buy_Icon = this.getElement<UISprite>(m_Buy_Item, "Icon");

        //设置三角形展示隐藏
        m_Tips = getChild("Mid/Tips").gameObject;

        //关联滚动条回调事件
        m_Scroll_Bar = getChild("Mid/DragPanel_Grid/Bar").GetComponent<UIScrollBar>();
        // OnBarChange is bound by its name as a string, so renaming the method breaks this binding
        // without a compile error. The scroll bar is passed in as its only parameter.
        EventDelegate e_Bar = new EventDelegate(this, "OnBarChange");
        e_Bar.parameters[0] = new EventDelegate.Parameter(m_Scroll_Bar);
        m_Scroll_Bar.onChange.Add(e_Bar);


        //构建拥有的列
        for (int i = 0; i < _column; i++)
        {
            // The rows must exist before Init runs, because Init_Have_Box indexes
            // List_Box_Column[0] to List_Box_Column[_column-1].
            Add_Column(i);
        }

        Init();

    }

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }

    private void Init()
    {
        Init_Free_Box();
        Init_Gold_Box();
        Init_Have_Box();
        Init_Buy_Box();
        Init_Pop();
    }

    private void Init_Free_Box()
    {
        // A null FreeBox leaves all free-box controls as they were.
        if (m_info.FreeBox == null) return;

        //初始化免费宝箱
        m_Free_Box.gameObject.name = m_info.FreeBox.itemid.ToString();
        m_lbl_Free_Name.text = I18N.T("magic_btn_8");
        // Shows the count against a fixed maximum of 3, for example "2/3".
        m_lbl_Free_Count.text = string.Format("{0}/{1}", m_info.FreeBox._count, 3);
        m_Free_Box_Time = m_info.FreeBox.left_time;
        // The countdown runs only when no free box remains. Update_Box cancels any running invoke
        // before calling this again, so the ticks do not stack.
        if (m_info.FreeBox._count == 0)
        {
            InvokeRepeating("Update_Free_Box_Time", 0, 1);
        }
        else
        {
            m_lbl_Free_Time.text = I18N.T("magic_name_51");
        }

        // The effect shows only while at least one free box can be claimed.
        if (m_info.FreeBox._count > 0)
        {
            m_Free_Fx.SetActive(true);
        }
        else
        {
            m_Free_Fx.SetActive(false);
        }
    }

    private void Init_Gold_Box()
    {
        if (m_info.LegenBox == null) return;


        m_Glod_Box.gameObject.name = m_info.LegenBox.Itemid.ToString();
        m_lbl_Glod_Name.text = I18N.T("magic_btn_9");

        // States 0 and 1 both show the CurNum/TotalNum progress, but only State 1 lights the
        // effect, and State 1 is the only state Get_Gold_Box_Reward accepts. State 2 shows a
        // localised text instead. Any other state leaves the label and effect unchanged.
        if (m_info.LegenBox.State == 0)
        {
            m_lbl_Glod_Time.text = string.Format("{0}/{1}", m_info.LegenBox.CurNum, m_info.LegenBox.TotalNum);
            m_Gold_Fx.SetActive(false);
        }
        else if (m_info.LegenBox.State == 1)
        {
            m_lbl_Glod_Time.text = string.Format("{0}/{1}", m_info.LegenBox.CurNum, m_info.LegenBox.TotalNum);
            m_Gold_Fx.SetActive(true);
        }
        else if (m_info.LegenBox.State == 2)
        {
            m_lbl_Glod_Time.text = I18N.T("magic_name_53");
            m_Gold_Fx.SetActive(false);
        }

    }

    private void Init_Have_Box()
    {
        if (m_info.MagicBox == null) return;
        // With more entries than rows, the scroll bar object is deactivated.
        if (m_info.MagicBox.Count > _column) m_Scroll_Bar.gameObject.SetActive(false);


        //构建拥有宝箱列
        int i_ = m_info.MagicBox.Count <= _column ? m_info.MagicBox.Count : _column;
        for (int i = 0; i < i_; i++)
        {
            Init_Have_Box_Column(List_Box_Column[i]._go, i);    
        }

        m_Grid.repositionNow = true;

        // Each time the wrap content places a row, m_index moves into m_lastindex, the new index
        // is recorded, and that row is repopulated for it.
        m_UIWrap_tab.onInitializeItem = delegate (GameObject o, Int32 index, Int32 lastIndex) 
        {
            m_lastindex = m_index;
            m_index = index;
        	Init_Have_Box_Column(o.transform,index);
        };
        m_UIWrap_tab.ReStart();
        m_UIWrap_tab.cellHeight = m_Grid.cellHeight;
        // Limits the wrap content to the number of owned entries.
        m_UIWrap_tab.maxIndex = m_info.MagicBox.Count;
        //初始化列完毕


    }

    private void Init_Buy_Box()
    {
        // The dictionary must be rebuilt first, because the loop below creates one buy item per
        // entry. Each id must also exist in item_bag, or the indexer throws KeyNotFoundException.
        Get_All_CanBuy_Box();

        Dictionary<string, Dictionary<string, string>> config = new Dictionary<string, Dictionary<string, string>>();
        config = ConfigMgr.Instance.getTable("item_bag");

        foreach (KeyValuePair<Int32,Int32> kvp in Dic_CanBuy_Box)
        {
            Add_Buy_Box(kvp.Key, kvp.Value, config[kvp.Key.ToString()]);
        }
        m_Buy_Grid.repositionNow = true;
    }

    #region 时间刷新

    /// <summary>
    /// 计时在一秒钟一次回调
    /// </summary>
    private void Update_Free_Box_Time()
    {
        // The counter drops before it is shown, so a left_time of 5 first displays 4. When it
        // reaches -1, the button is enabled, the label reads 00:00:00 and the repeating invoke
        // stops.
        m_Free_Box_Time -= 1;
        if (m_Free_Box_Time >= 0)
        {
            m_lbl_Free_Time.text = UIUsefulTool.FormatTimeStr(m_Free_Box_Time);
        }
        else
        {
            m_Free_Box.isEnabled = true;
            m_lbl_Free_Time.text = "00:00:00";
            CancelInvoke("Update_Free_Box_Time");
        }
    }
    #endregion

    #region 拥有宝箱刷新列表

    /// <summary>
    /// 更新拥有的宝箱
    /// </summary>
    private void Update_Have_Box()
    {
        // Every box button is hidden first, so any row not repopulated below stays blank.
        Hide_All_Have_Box();
        if (m_info.MagicBox == null)
        {
            m_UIWrap_tab.maxIndex = 0;
            return;
        }
           
        m_UIWrap_tab.maxIndex = m_info.MagicBox.Count;

        if (m_info.MagicBox.Count > _column)m_Scroll_Bar.gameObject.SetActive(false);

        //构建拥有宝箱列
        int i_ = m_info.MagicBox.Count <= _column ? m_info.MagicBox.Count : _column;
        int max = 0;

        // An m_index of -1 means the wrap content has placed no row yet, so the else branch
        // refreshes indices 0 to i_-1.
        if (m_index != -1)    //wrapcontent刷新
        {
            // When scrolling down, m_index is the bottom row, so the five indices ending at it are
            // refreshed. For example, with m_index 9 and 20 entries, max = min(5+5, 20) = 10, so
            // indices 5 to 9 are refreshed. When scrolling up, m_index is the top row: 3 refreshes
            // 3 to 7.
            if (m_index > m_lastindex)//往下滚动
            {
                max = (m_index - 5 + 1 + i_) <= m_info.MagicBox.Count ? (m_index - 5 + 1 + i_) : m_info.MagicBox.Count;
                for (int i = m_index - 5 + 1; i < max; i++)
                {
                    for (int j = 0; j < List_Box_Column.Count; j++)
                    {
                        // Rows are matched by their GameObject name, which Init_Have_Box_Column
                        // sets to the data index. Only rows currently showing those indices are
                        // refreshed.
                        if (List_Box_Column[j]._go.name == i.ToString())
                        {
                            Init_Have_Box_Column(List_Box_Column[j]._go, i);
                            break;
                        }
                    }
                }
            }
            else
            {
                max = (m_index + i_) <= m_info.MagicBox.Count ? (m_index + i_) : m_info.MagicBox.Count;
                for (int i = m_index; i < max; i++)
                {
                    for (int j = 0; j < List_Box_Column.Count; j++)
                    {
                        if (List_Box_Column[j]._go.name == i.ToString())
                        {
                            Init_Have_Box_Column(List_Box_Column[j]._go, i);
                            break;
                        }
                    }
                }
            }
            
        }
        else
        {
            for (int i = 0; i < i_; i++)
            {
                for (int j = 0; j < List_Box_Column.Count; j++)
                {
                    if (List_Box_Column[j]._go.name == i.ToString())
                    {
                        Init_Have_Box_Column(List_Box_Column[j]._go, i);
                        break;
                    }
                }
            }
                
        }
        

    }

    /// <summary>
    /// 初始化拥有宝箱中的列
    /// </summary>
    /// <param name="_num"></param>
    private void Add_Column(int _num)
    {
        Magic_Treasure_Info _info = new Magic_Treasure_Info();
        _info._go = UnityEngineExtends.InstantiateObj(m_Item);
        // The slot number becomes the row's name, which the refresh loops later read as a data
        // index.
        _info._go.name = _num.ToString();
        for (int i = 0; i < 3; i++)
        {
            _info.List_Box.Add(this.getElement<UIButton>(_info._go, string.Format("Box{0}", i)));
            UIUsefulTool.SetGridChild(_info._go, m_Grid.transform, true);
        }
        List_Box_Column.Add(_info);
    }

    /// <summary>
    /// 初始化每一列
    /// </summary>
    /// <param name="_column"></param>
    /// <param name="_index"></param>
    private void Init_Have_Box_Column(Transform _column,Int32 _index)
    {
        // An out-of-range index or a null MagicBox is logged, and the row is left as it was.
        if(_index < 0 || m_info.MagicBox == null ||_index >= m_info.MagicBox.Count)
        {
            Log.E("超出范围{0},实际范围为{1}", _index, m_info.MagicBox == null ? 0 : m_info.MagicBox.Count);
            return;
        }

        Judge_Tips();
        _column.name = _index.ToString();
        // Each entry carries three ids, one for each slot in the row. An id of 0 hides its slot,
        // and a nonzero id must be a key in item_bag.
        MagicBoxData _d = m_info.MagicBox[_index];
        Dictionary<string, Dictionary<string, string>> config = new Dictionary<string, Dictionary<string, string>>();
        config = ConfigMgr.Instance.getTable("item_bag");

        if (_d._id[0] != 0)
        {
            Init_Have_Box_Item(_d._id[0], _column.FindChild("Box0"), config[_d._id[0].ToString()]);
        }
        else _column.FindChild("Box0").gameObject.SetActive(false);
        if (_d._id[1] != 0)
        {
            Init_Have_Box_Item(_d._id[1], _column.FindChild("Box1"), config[_d._id[1].ToString()]);
        }
        else _column.FindChild("Box1").gameObject.SetActive(false);
        if (_d._id[2] != 0)
        {
            Init_Have_Box_Item(_d._id[2], _column.FindChild("Box2"), config[_d._id[2].ToString()]);
        }
        else _column.FindChild("Box2").gameObject.SetActive(false);
    }
    /// <summary>
    /// 三角形展示与否
    /// </summary>
    private void Judge_Tips()
    {
        if (m_index != -1)
        {
            // The tip is hidden only after scrolling down reaches the last entry, for example
            // m_index 11 with 12 entries. While m_index is -1, the tip is left unchanged.
            if (m_index > m_lastindex && m_index + 1 == m_info.MagicBox.Count)
            {
                m_Tips.SetActive(false);
            }
            else
            {
                m_Tips.SetActive(true);
            }
        }

        
    }
    private void Init_Have_Box_Item(Int32 _id, Transform _item, Dictionary<string, string> _line)
    {
        if (_id != 0)
        {
            UIButton _Btn = _item.GetComponent<UIButton>();
            SetButtonClickEvent(_Btn, Get_Box_Reward, _id);
            _Btn.normalSprite = _line["model"];
            string LV = _line["item_level"];
            // An item_level of "0" switches to the yellow sprite and a localised label. Any other
            // level shows as, for example, "LV.3".
            if (LV != "0")
            {
                this.getElement<UISprite>(_item.transform, "LV").spriteName = "Spr_baoxiangdengji";
                this.getElement<UILabel>(_item.transform, "LV/Label").text = string.Format("LV.{0}", LV);
            }
            else
            {
                this.getElement<UISprite>(_item.transform, "LV").spriteName = "Spr_baoxiangdengjiyellow";
                this.getElement<UILabel>(_item.transform, "LV/Label").text = I18N.T("forge_37");
            }
            _item.gameObject.SetActive(true);
        }
        else _item.gameObject.SetActive(false);
    }

    #endregion

    #region 可购买宝箱列表刷新
    private void Add_Buy_Box(Int32 _id, Int32 _Money, Dictionary<string, string> _line)
    {
        Magic_BuyBox_Info _Info = new Magic_BuyBox_Info();
        // The icon is set on the template before cloning so that the clone carries it; the
        // template keeps the last icon set.
        m_Buy_Icon.spriteName = _line["icon"];
        Transform _go = UnityEngineExtends.InstantiateObj(m_Buy_Item);
        _Info._Btn = _go.transform.GetComponent<UIButton>();
        _go.name = _id.ToString();
        // The click handler receives the clone's transform, and Btn_Buy_Box parses the clone's
        // name back into the item id.
        UIEventListener.Get(_go).onClickTransform = Btn_Buy_Box;

        _Info._Money = this.getElement<UILabel>(_go.transform, "Currency/Label");
        _Info._Need_Money = _Money;
        Set_Buy_Item_State(_Info);
        List_CanBuy_Box.Add(_Info);
        UIUsefulTool.SetGridChild(_go, m_Buy_Grid.transform, true);
    }
    /// <summary>
    /// 状态文字变红
    /// </summary>
    /// <param name="_Box"></param>
    private void Set_Buy_Item_State(Magic_BuyBox_Info _Box)
    {
        // The price shows in red (FF2200) when it exceeds the user's gold and in FBFFC9 otherwise,
        // using NGUI [RRGGBB]…[-] colour markup. N0 adds group separators, for example 12000
        // becomes 12,000, depending on the culture.
        if (_Box._Need_Money > DataMgr.Instance.UserData.Gold)
        {
            _Box._Money.text = string.Format("[{0}]{1:N0}[-]", "FF2200", _Box._Need_Money);
        }
        else
        {
            _Box._Money.text = string.Format("[{0}]{1:N0}[-]", "FBFFC9", _Box._Need_Money);
        }
    }
    /// <summary>
    /// 查看所有可以购买的魔卡宝箱
    /// </summary>
    private void Get_All_CanBuy_Box()
    {
        Dic_CanBuy_Box.Clear();
        Dictionary<string, Dictionary<string, string>> config = ConfigMgr.Instance.getTable("item_shop");


        foreach (KeyValuePair<string, Dictionary<string, string>> kvp in config)
        {
            // Only item_shop rows with type "6" and a player_level at or below the user's level
            // qualify. int.Parse throws on any value that is not numeric.
            if (kvp.Value["type"] == "6" && int.Parse(kvp.Value["player_level"]) <= DataMgr.Instance.UserData.Level)
            {
                // For a duplicate key, the first price is kept and the repeat is logged.
                if (!Dic_CanBuy_Box.ContainsKey(int.Parse(kvp.Key)))
                    Dic_CanBuy_Box.Add(int.Parse(kvp.Key), int.Parse(kvp.Value["pricegold"]));
                else
                {
                    Log.E("有重复的id{0}", kvp.Key);
                }

            }
        }
    }
    #endregion

    #region  协议发送
    /// <summary>
    /// 领取免费宝箱
    /// </summary>
    private void Get_Free_Box_Reward()
    {
        if (m_info.FreeBox != null && m_info.FreeBox._count > 0)
        {
            // The free box is requested with the arguments (1, 0), the gold box with (2, 0), and
            // an owned box with (3, id) in Btn_Use_Box.
            NetMgr.Instance.UINetMagicMsg.Open_Magic_Box_Request(1, 0);
        }
        else
        {
            UIMgr.Instance.AddMainUINotifyWithCamera(I18N.T("magic_name_52"), false);
        }
        
    }

    /// <summary>
    /// 领取金色宝箱
    /// </summary>
    private void Get_Gold_Box_Reward()
    {
        if (m_info.LegenBox != null && m_info.LegenBox.State == 1)
        {
            NetMgr.Instance.UINetMagicMsg.Open_Magic_Box_Request(2, 0);
        }
        else
        {
            UIMgr.Instance.AddMainUINotifyWithCamera(I18N.T("magic_name_54"), false);
        }

    }

    /// <summary>
    /// 领取拥有的宝箱
    /// </summary>
    /// <param name="_id"></param>
    private void Get_Box_Reward(Int32 _id)
    {
        Open_Use_Pop(_id);
    }
    #endregion

    #region  按钮回调
    private void Btn_Buy_Box(Transform go)
    {
        // The UI_Empty page, if present, is hidden while the popup is open, and Close_Pop shows it
        // again.
        Open_Buy_Pop(int.Parse(go.name));
        if(UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null)
        {
            UIMgr.Instance.Hide(EUIPage.UI_Empty);
        }
    }

    #endregion

    private void OnBarChange(UIScrollBar _bar)
    {
        // The tip shows while the bar is short of the end (below 0.97) and there are more than
        // three rows. A null MagicBox hides the tip.
        if (_bar.value < 0.97f && m_info.MagicBox != null && m_info.MagicBox.Count > 3)
        {
            m_Tips.SetActive(true);
        }
        else
        {
            m_Tips.SetActive(false);
        }
    }

    private void OnClosePanel()
    {
        Close();
    }

    #region 服务器数据广播
    private void Update_Box(CoreEvent<MagicAllBoxInfo> e)
    {
        // Type 0 replaces all of m_info and refreshes the free, gold and owned parts. Types 1 to 3
        // each replace one part, and any other Type is ignored. None of these cases rebuilds the
        // buy grid.
        switch (e.Data.Type)
        {
            case 0:
                // The running countdown is cancelled before Init_Free_Box can start a new one, so
                // two repeating invokes never run together.
                CancelInvoke("Update_Free_Box_Time");
                m_info = e.Data;
                Init_Free_Box();
                Init_Gold_Box();
                Update_Have_Box();
                break;
            case 1:
                CancelInvoke("Update_Free_Box_Time");
                m_info.FreeBox = e.Data.FreeBox;
                Init_Free_Box();
                break;
            case 2:
                m_info.LegenBox = e.Data.LegenBox;
                Init_Gold_Box();
                break;
            case 3:
                m_info.MagicBox = e.Data.MagicBox;
                Update_Have_Box();
                break;
        }
    }

    private void Update_Buy_box_Event(int _gold)
    {
        Update_Buy_Box();
    }

    /// <summary>
    /// Only recolours the existing buy items against the current gold. item_shop is not read again,
    /// so a level change adds no new items here.
    /// </summary>
    private void Update_Buy_Box()
    {
        for (int i = 0; i < List_CanBuy_Box.Count; i++)
        {
            Set_Buy_Item_State(List_CanBuy_Box[i]);
        }
    }
    #endregion

    private void Hide_All_Have_Box()
    {
        for (int i = 0; i < List_Box_Column.Count; i++)
        {
            for (int j = 0; j < List_Box_Column[i].List_Box.Count; j++)
            {
                List_Box_Column[i].List_Box[j].gameObject.SetActive(false);
            }
        }
    }

    private void ShowGold(int gold)
    {
        goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);

    }
    private void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }
    private void Init_Pop()
    {
        // Must run before either popup opens, since Open_Buy_Pop and Open_Use_Pop write into these
        // controls.
        m_Pop = getChild("PurchasePOP").gameObject;
        m_Btn_Buy = this.getElement<UIButton>(m_Pop.transform, "Bg_pop/Btn_Buy");
        this.getElement<UILabel>(m_Btn_Buy.transform, "Lbl").text = I18N.T("btn_buyandsue");
        m_Btn_Use = this.getElement<UIButton>(m_Pop.transform, "Bg_pop/Btn_Use");
        this.getElement<UILabel>(m_Btn_Use.transform, "Lbl").text = I18N.T("hero_name_4");
        m_Pop_Title = this.getElement<UILabel>(m_Pop.transform, "Bg_pop/Lbl_title");
        m_Pop_Icon = this.getElement<UISprite>(m_Pop.transform, "Bg_pop/ICON");
        m_Pop_Dis = this.getElement<UILabel>(m_Pop.transform, "Bg_pop/Lbl_info");
        m_Pop_Money = this.getElement<UILabel>(m_Btn_Buy.transform, "Gold/bg_1/Label");
        SetButtonClickEvent(this.getElement<UIButton>(m_Pop.transform, "Bg_mask"), Close_Pop);
        // This first binding is replaced each time Open_Buy_Pop calls Set_Buy_Btn_State.
        SetButtonClickEvent(m_Btn_Buy, Btn_Buy_Use_Box);
        SetButtonClickEvent(m_Btn_Use, Btn_Use_Box);
    }

    private void Open_Buy_Pop(Int32 _id)
    {
        m_Pop_Buy_id = _id;
        Dictionary<string, Dictionary<string, string>> config = new Dictionary<string, Dictionary<string, string>>();
        config = ConfigMgr.Instance.getTable("item_bag");

        m_Pop_Title.text = I18N.T(config[_id.ToString()]["key_name"]);
        m_Pop_Icon.spriteName = config[_id.ToString()]["icon"];
        m_Pop_Dis.text = I18N.T(config[_id.ToString()]["key_description"]);

        // The id comes from a buy item created from Dic_CanBuy_Box, so the key exists.
        Set_Buy_Btn_State(Dic_CanBuy_Box[_id]);        
        // Only the buy button is shown here, and Open_Use_Pop shows only the use button. Close_Pop
        // hides both, so one popup serves both modes.
        m_Btn_Buy.gameObject.SetActive(true);
        m_Pop.SetActive(true);

    }

    private void Set_Buy_Btn_State(Int32 _needGold)
    {
        // The handler is chosen from the gold held at the moment the popup opens. A change in gold
        // while the popup is open does not rebind it.
        if (_needGold > DataMgr.Instance.UserData.Gold)
        {
            m_Pop_Money.text = string.Format("[{0}]{1:N0}[-]", "FF2200", _needGold);
            SetButtonClickEvent(m_Btn_Buy, NotEnoughGold);
        }
        else
        {
            m_Pop_Money.text = string.Format("[{0}]{1:N0}[-]", "FBFFC9", _needGold);
            SetButtonClickEvent(m_Btn_Buy, Btn_Buy_Use_Box);
        }
    }

    private void Open_Use_Pop(Int32 _id)
    {
        m_Pop_Buy_id = _id;
        Dictionary<string, Dictionary<string, string>> config = new Dictionary<string, Dictionary<string, string>>();
        config = ConfigMgr.Instance.getTable("item_bag");

        m_Pop_Title.text = I18N.T(config[_id.ToString()]["key_name"]);
        m_Pop_Icon.spriteName = config[_id.ToString()]["icon"];
        m_Pop_Dis.text = I18N.T(config[_id.ToString()]["key_description"]);

        m_Btn_Use.gameObject.SetActive(true);
        m_Pop.SetActive(true);
    }

    private void Btn_Buy_Use_Box()
    {
        NetMgr.Instance.UINetMagicMsg.Buy_Box_use_Request(m_Pop_Buy_id);
        Close_Pop();
    }
    private void Btn_Use_Box()
    {
        NetMgr.Instance.UINetMagicMsg.Open_Magic_Box_Request(3, m_Pop_Buy_id);
        Close_Pop();
    }

    private void NotEnoughGold()
    {
        UIMgr.Instance.Open_UI_first_chargepacks_pop();
    }

    private void Close_Pop()
    {
        // These are Unity object truth checks, so Close_Pop does nothing to controls that have
        // been destroyed.
        if(m_Btn_Buy) m_Btn_Buy.gameObject.SetActive(false);
        if (m_Btn_Use) m_Btn_Use.gameObject.SetActive(false);
        if (m_Pop) m_Pop.SetActive(false);

        if(UIMgr.Instance.GetPage(EUIPage.UI_Empty) != null)
        {
            UIMgr.Instance.Show(EUIPage.UI_Empty);
        }
    }
}


#region[魔卡宝箱每一列数据类]
public class Magic_Treasure_Info
{
    public Transform _go;
    public List<UIButton> List_Box = new List<UIButton>();
}
#endregion
#region[可购买宝箱数据类] 
public class Magic_BuyBox_Info
{
    public UIButton _Btn;
    public UILabel _Money;
    public Int32 _Need_Money;
}
#endregion
