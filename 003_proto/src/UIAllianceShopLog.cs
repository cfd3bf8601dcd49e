/*
 * Alliance shop history panel with two tabs: shop purchases (type 0) and group purchases (type 1).
 * Open loads the layout asset. fillContent reads the starting type from the open arguments, sets
 * the labels, wires the tabs and sets their values. A tab change shows the cached records for that
 * type or requests them from the server. OnServerResp copies the reply into CsShopRecord objects
 * cached per type and redraws only if that type is still the one shown. ShowList reuses pooled row
 * transforms, creating more when needed and hiding the extras.
 */
using System.Collections.Generic;
using UnityEngine;

using proto.new_message;

public class UIAllianceShopLog : UIBase
{
    // 标记当前是商店购买还是团购历史
    // 0:商店购买 1：团购
    private int _curType = 0;
    private UIToggle _toggleShop;
    private UIToggle _toggleGroup;
    private Transform _prefab;
    private UIGrid _grid;
    private UIScrollView _scrollView;

    //历史记录
    private readonly List<CsShopRecord> _shopRecords = new List<CsShopRecord>();
    private readonly List<CsShopRecord> _groupRecords = new List<CsShopRecord>();
    /// <summary>
    /// Pool of instantiated rows, shared by both tabs.
    /// </summary>
    private readonly List<Transform> _itemList = new List<Transform>();
    
    #region 事件响应
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_Storelog");
    }

    protected override void fillContent()
    {
        //获取当前面板的类型
        _curType = GetArgData<int>();

        _prefab = getChild("Item");
        _grid = getElement<UIGrid>("Darg_panel/Panel/Grid");
        _scrollView = getElement<UIScrollView>("Darg_panel/Panel");

        var btnClose = getElement<UIButton>("Top/Btn_Return");

        //设置文本
        getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_Shop").text = I18N.T("union_shop_tab1");
        getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_Shop").text = I18N.T("union_shop_tab1");
        getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_purchase").text = I18N.T("union_shop_tab2");
        getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite2/Lbl_purchase").text = I18N.T("union_shop_tab2");
        getElement<UILabel>("Top/TopBg/Label").text = I18N.T("union_shop_1");

        SetButtonClickEvent(btnClose, Btn_CloseUIPanel);

        //取出tab
        _toggleShop = getElement<UIToggle>("Top_Group/Btn_all/Btn_1");
        _toggleGroup = getElement<UIToggle>("Top_Group/Btn_all/Btn_2");

        _toggleShop.onChange.Add(new EventDelegate(ToggleShopChanged));
        _toggleGroup.onChange.Add(new EventDelegate(ToggleGroupChanged));
        
        //当前的类型
        _toggleShop.value = _curType == 0;
        _toggleGroup.value = _curType != 0;
    }

    protected override void addEventListener()
    {
        base.addEventListener();
        // Added here and removed in removeEventListener, so replies reach the panel only while its
        // listeners are registered.
        EventSysteam.OnServerResp += OnServerResp;
    }

    public void Btn_CloseUIPanel()
    {
        Close();
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventSysteam.OnServerResp -= OnServerResp;
    }
    #endregion

    /// <summary>
    /// For example, with 5 pooled rows and 3 records, rows 0 to 2 are reused and rows 3 and 4 are
    /// hidden. With 7 records, all 5 are reused and 2 more are instantiated and added to the pool.
    /// </summary>
    private void ShowList(List<CsShopRecord> records)
    {
        int i = 0;
        var num = records.Count;
        for (; i < num; i++)
        {
            Transform trans = null;
            if (_itemList.Count > i)
            {
                trans = _itemList[i];
                trans.gameObject.SetActive(true);
            }
            else
            {
                trans = UnityEngineExtends.InstantiateObj(this._prefab);
                trans.SetGridChild(this._grid.transform, true);
                _itemList.Add(trans);
            }

            SetInfo(trans, records[i]);
        }

        //对没有使用的进行SetActive
        for (; i < _itemList.Count; i++)
        {
            _itemList[i].gameObject.SetActive(false);
        }
       
        // The grid and scroll view are reset after rows change visibility so the layout and scroll
        // start match the new count.
        _grid.Reposition();
        _scrollView.ResetPosition();
    }

    private void SetInfo(Transform trans, CsShopRecord record)
    {
        var lbName = getElement<UILabel>(trans, "Lbl_name");
        
        // The shop format gets time, buyer name, item name and count. The group format gets time,
        // item name, count and member count. The item name comes from the item's config row, which
        // ItemLines holds only after ItemId was given a non-zero value.
        if (_curType == 0)
        {
            lbName.text = string.Format(I18N.T("union_shop_5"),DateTimeUtil.GetTime(string.Empty + record.BuyTime).ToString("MM.dd-HH:mm:ss"),
                record.Name,I18N.T(record.ItemLines["key_name"]),record.ItemCount);
        }
        else
        {
            lbName.text = string.Format(I18N.T("union_shop_6"), DateTimeUtil.GetTime(string.Empty + record.BuyTime).ToString("MM.dd-HH:mm:ss"), 
                I18N.T(record.ItemLines["key_name"]),record.ItemCount,record.Members);
        }
    }

    private void OnServerResp(MessagePacket mp)
    {
        // Packets with any other protocol id are ignored.
        if (mp.protocolID == (int)message_id.MSG_ID_league_shop_record_response)
        {
            var resp = Serialize.Gamelogic_Deserialize<s2c_league_shop_record_response>(mp.buffer);

            // Each reply replaces the cache for its type completely; an empty reply leaves the
            // cache empty.
            if (resp.shop_type == 0)
            {
                _shopRecords.Clear();
                var i = 0;
                for (var len = resp.shopRecords.Count; i < len; i++)
                {
                    _shopRecords.Add(Copy(resp.shopRecords[i]));
                }

                // A reply for the tab that is not shown is only cached.
                if (_curType == 0)
                {
                    ShowList(_shopRecords);
                }
            }
            else if (resp.shop_type == 1)
            {
                _groupRecords.Clear();
                for (var i = 0; i < resp.shopRecords.Count; i++)
                {
                    _groupRecords.Add(Copy(resp.shopRecords[i]));
                }

                if (_curType == 1)
                {
                    ShowList(_groupRecords);
                }
            }
            else
            {
                // For an unknown type, nothing is cached or drawn.
                Log.ETag("alliance","未知的联盟商店日志类型:{0}", resp.shop_type);
            }
        }
        
    }
    
    /// <summary>
    /// Setting ItemId here also loads the item's config row into ItemLines.
    /// </summary>
    CsShopRecord Copy(ShopRecord record)
    {
        var csRecord = new CsShopRecord();
        csRecord.BuyTime = record.buy_time;
        csRecord.ItemCount = record.item_count;
        csRecord.ItemId = record.item_id;
        csRecord.Members = record.members;
        csRecord.Name = record.name;
        return csRecord;
    }

    protected void ToggleGroupChanged()
    {
        ToggleChanged(_toggleGroup);
    }

    protected void ToggleShopChanged()
    {
        ToggleChanged(_toggleShop);
    }

    /// <summary>
    /// On a tab switch both handlers run, one for the tab turning off and one for the tab turning
    /// on. Both recompute the type from the group toggle, but only the tab turning on continues.
    /// For example, clicking the group tab sets the type to 1 and then shows or requests group
    /// records.
    /// </summary>
    protected void ToggleChanged(UIToggle toggle)
    {
        _curType = _toggleGroup.value ? 1 : 0;
        if (!toggle.value)
        {
            return;
        }

        //已有数据直接显示，否则向服务器请求
        if (_curType == 0 && _shopRecords.Count > 0)
        {
            ShowList(_shopRecords);
        }
        else if (_curType == 1 && _groupRecords.Count > 0)
        {
            ShowList(_groupRecords);
        }
        else
        {
            ReqGroupPurchaseList();
        }
    }

    private void ReqGroupPurchaseList()
    {
        var req = new c2s_league_shop_record_request();
        // The current type is sent as the shop type, so this one request serves both tabs.
        req.shop_type = _curType;

        var bytes = Serialize.GetProtocolBuffer(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_league_shop_record_request, bytes);
    }
    
    #region CS Data
    /// <summary>
    /// 商店记录
    /// </summary>
    private class CsShopRecord
    {
        /// <summary>
        /// Starts at 0, so assigning ItemId 0 never loads config lines.
        /// </summary>
        private uint _itemId;

        public CsShopRecord() { }

        /// <summary>
        /// 购买的时间戳
        /// </summary>
        public int BuyTime { get; set; }

        /// <summary>
        /// 物品的数量
        /// </summary>
        public uint ItemCount { get; set; }

        /// <summary>
        /// 物品id
        /// </summary>
        public uint ItemId
        {
            // The property is write-only. Assigning the current value skips the config lookup.
            set
            {
                if (_itemId == value)
                {
                    return;
                }
                ItemLines = ConfigMgr.Instance.getLine(value +"","item_bag", true);
                _itemId = value;
            }
        }
        /// <summary>
        /// 该物品的配置行数据
        /// </summary>
        public Dictionary<string,string> ItemLines { get; private set; }

        /// <summary>
        /// 团购人数
        /// </summary>
        public uint Members { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
    }

    #endregion
}
