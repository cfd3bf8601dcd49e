/*
 * Drives the alliance group-purchase page. While shown, it requests the group list on open and
 * again whenever the update time it sums passes Interval. It rebuilds its rows each time
 * AllianceShopDataModel raises its list event. Each UiGroupPurchaseItem row shows one
 * GroupPurchaseItemData with config-derived name, icon and prices, plus a countdown timer. A row's
 * buy click fills and shows the single shared UiGroupPurchaseBuy popup, which sends the join
 * request. On the join response, the popup closes its request block and hides, and the page either
 * re-requests the list with a notice or shows the server error.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using proto.new_message;
using Object = UnityEngine.Object;

/// <summary>
///     联盟商店团购页
/// </summary>
public class AllianceShopGroupPurchase : UiComponent
{
    /// <summary>
    /// Threshold for _dur, which DoUpdate sums from each deltaTime. Req resets _dur to 0, so the
    /// list is re-requested each time the sum passes 5000.
    /// </summary>
    private const int Interval = 5000;
    private readonly UIGrid _grid;
    private readonly List<UiGroupPurchaseItem> _itemList = new List<UiGroupPurchaseItem>();
    private readonly UIScrollView _scroll;
    private readonly Transform _prefab;
    private readonly UiGroupPurchaseBuy _groupBuy;
    private double _dur;

    public AllianceShopGroupPurchase(Transform trans)
        : base(trans)
    {
        Log.DTag("shop", "监听团购列表刷新和团购商品购买消息");
        // Both subscriptions are to static events, so Dispose removes them. Otherwise the static
        // delegates would keep this page reachable and keep calling into it.
        AllianceShopDataModel.OnLeagueShopRespEvt += OnRecvGroupShopListResp;
        NetMsgHandler.OnRecvMsg += OnRecvMsg;

        _grid = GetElement<UIGrid>("Darg_panel/ScrollView/GroupGrid");
        _scroll = GetElement<UIScrollView>("Darg_panel/ScrollView");
        _prefab = GetChild("Group");
        Hide();
        // The Group child is only a template for the clones made in ShowShopList, so it stays
        // hidden.
        _prefab.gameObject.SetActive(false);
        Log.DTag("shop", "初始化团购商品购买界面");
        // One popup instance serves every row; ShowShopList hands it to each UiGroupPurchaseItem
        // through SetInfo.
        _groupBuy = new UiGroupPurchaseBuy(GetChild(Trans, "BuyGroup_POP"));
    }

    //释放资源
    public override void Dispose()
    {
        base.Dispose();

        if (_groupBuy != null)
        {
            Log.DTag("shop", "注销团购商品购买界面");
            // The popup subscribes to NetMsgHandler on its own, so disposing it here drops that
            // subscription as well.
            _groupBuy.Dispose();
        }
        Log.DTag("shop", "注销团购列表刷新和团购商品购买消息");
        NetMsgHandler.OnRecvMsg -= OnRecvMsg;
        AllianceShopDataModel.OnLeagueShopRespEvt -= OnRecvGroupShopListResp;
    }

    //加入团购结果回应
    private void OnGroupShopJoinResp(int errorCode)
    {
        // Zero means the join succeeded. The list is fetched again so the row can switch to its
        // joined state, and then the notice is shown.
        if (errorCode == 0)
        {
            Req();
            UIMgr.Instance.AddMainUINotify(I18N.T("union_shop_15"), false);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, errorCode);
        }
    }


    //请求团购列表回应
    private void OnRecvGroupShopListResp(int errorCode)
    {
        // A failed list response leaves the current rows as they are.
        if (errorCode != 0) return;

        if (AllianceShopDataModel.GroupPurchaseItemDatas == null)
        {
            Log.ETag("alliance", "团购数据为空");
            return;
        }
        ShowShopList();
    }

    //接收消息
    private void OnRecvMsg(message_id msgId, IExtensible resp)
    {
        // Every network message reaches this handler, so anything but the join response is
        // ignored. The popup listens for the same message separately.
        if (msgId != message_id.MSG_ID_league_group_shop_join_response) return;
        var r = resp as s2c_league_group_shop_join_response;

        if (r == null)
        {
            Log.ETag(GetType().Name, "resp类型异常，{0}:{1}", resp == null ? "null" : resp.GetType().Name, "s2c_league_group_shop_join_response");
            return;
        }

        OnGroupShopJoinResp(r.errcode);
    }

    //请求团购列表
    private void Req()
    {
        // Resetting _dur restarts the periodic refresh count, whether the request comes from
        // DoUpdate, OnShow or a successful join.
        _dur = 0;
        AllianceShopNetMsg.ReqGroupShop();
    }

    //展示团购商品列表
    private void ShowShopList()
    {
        // i is declared outside the loop so the second loop starts hiding at the first row the
        // data did not use. Example: 5 existing rows and 3 entries show rows 0 to 2 and hide rows
        // 3 and 4.
        int i = 0;
        List<GroupPurchaseItemData> dataList = AllianceShopDataModel.GroupPurchaseItemDatas;
        int max = dataList.Count;
        for (; i < max; i++)
        {
            UiGroupPurchaseItem item;
            if (_itemList.Count > i)
            {
                item = _itemList[i];
                // A null slot is removed and the same index is tried again, so the next stored row
                // moves into this position.
                if (item == null)
                {
                    _itemList.RemoveAt(i);
                    i--;
                    continue;
                }
            }
            else
            {
                // When no row exists yet for this index, the template is cloned under the grid. If
                // cloning fails, this data entry gets no row.
                Transform go = _prefab.InstantiateObj();
                if (go == null)
                {
                    Log.ETag("assets", "团购项预制克隆失败");
                    continue;
                }
                go.SetGridChild(_grid.transform);
                item = new UiGroupPurchaseItem(go);
                _itemList.Add(item);
            }
            item.Show();
            item.SetInfo(dataList[i], _groupBuy);
        }
        for (; i < _itemList.Count; i++)
            _itemList[i].Hide();
        // Reposition lays the grid out after rows were shown, hidden or added, and ResetPosition
        // moves the scroll view back to its start.
        _grid.Reposition();
        _scroll.ResetPosition();
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Each time the page is shown it fetches a fresh list instead of keeping the previous one.
        Req();
    }

    protected override void DoUpdate(double deltaTime)
    {
        base.DoUpdate(deltaTime);
        _dur += deltaTime;
        if (_dur > Interval)
            Req();
    }

    /// <summary>
    /// One row of the group list. The page reuses instances across refreshes, and SetInfo rewrites
    /// all shown state each time, including replacing the countdown timer.
    /// </summary>
    private class UiGroupPurchaseItem : UiComponent
    {
        private readonly UISprite _icon;
        private readonly UISprite _box;
        private readonly UILabel _itemName;
        private readonly UILabel _num;
        private readonly UILabel _ori;
        private readonly UILabel _cur;
        private readonly UILabel _peop;
        private readonly UILabel _time;
        private readonly UILabel _btnBuyLabel;
        private readonly UIButton _btnBuy;
        private readonly UISprite _bg;
        private UiGroupPurchaseBuy _groupBuy;
        private GroupPurchaseItemData _item;
        /// <summary>
        /// Id of this row's countdown timer; it stays zero until the first SetInfo.
        /// </summary>
        private int _timerId;


        public UiGroupPurchaseItem(Transform trans) : base(trans)
        {
            _icon = GetElement<UISprite>(trans, "Item/Icon");
            _box = GetElement<UISprite>(trans, "Item/Icon/Box");
            _itemName = GetElement<UILabel>(trans, "Item/name");
            _num = GetElement<UILabel>(trans, "Item/num/lable");
            UILabel t = GetElement<UILabel>(trans, "oriprice/Lbl_jia");
            t.text = I18N.T("union_shop_7");
            t = GetElement<UILabel>(trans, "curprice/Lbl_jia");
            t.text = I18N.T("union_shop_8");
            t = GetElement<UILabel>(trans, "members/Lbl_jia");
            t.text = I18N.T("union_shop_9");
            t = GetElement<UILabel>(trans, "time/Lbl_time");
            t.text = I18N.T("union_shop_10");
            _ori = GetElement<UILabel>(trans, "oriprice/num");
            _cur = GetElement<UILabel>(trans, "curprice/num");
            _peop = GetElement<UILabel>(trans, "members/num");
            _time = GetElement<UILabel>(trans, "time/Lbl_num");
            var tmp = GetChild(trans, "members/Icon_sousuo");
            _btnBuy = GetElement<UIButton>(trans, "time/butten");
            _btnBuyLabel = GetElement<UILabel>(_btnBuy.transform, "Lbl");
            _btnBuyLabel.text = I18N.T("union_shop_11");
            _bg = GetElement<UISprite>(trans, "bg");
            UIEventListener.Get(tmp).onClick = ShowMemberList;
        }

        /// <summary>
        /// Config rows for the current item from union_shop_gp and item_bag, keyed by item id.
        /// SetInfo sets them before any of the properties below are read.
        /// </summary>
        private Dictionary<string, string> GroupLines { get; set; }

        private Dictionary<string, string> ItemLines { get; set; }

        private string Icon
        {
            get { return ItemLines["icon"]; }
        }

        private string Box
        {
            get { return ItemLines["rare"].GetQ(); }
        }

        private long OriPrice
        {
            // Per-unit display price from union_shop_gp. long.Parse throws if the config value is
            // null or not numeric.
            get { return long.Parse(GroupLines["display_price"]); }
        }

        private string Name
        {
            get { return I18N.T(ItemLines["key_name"]); }
        }

        private Color BgColor
        {
            // Maps the rare value to ColorValue.ItemRare1 counting from 1. An empty rare counts as
            // 2 and uses index 1, rare 3 uses index 2, and a rare past the array length falls back
            // to index 1.
            get
            {
                string rare = ItemLines["rare"];
                int q = 2;
                if (!string.IsNullOrEmpty(rare))
                {
                    q = int.Parse(rare);
                }

                if (ColorValue.ItemRare1.Length > q - 1)
                {
                    return ColorValue.ItemRare1[q - 1];
                }
                return ColorValue.ItemRare1[1];
            }
        }

        private bool HasIn
        {
            // True when the current user's id is among the joins. SetInfo uses it to disable the
            // buy button and switch its label.
            get { return _item.Joins.Contains(DataMgr.Instance.UserData.UserId); }
        }

        private int Partipaters
        {
            get
            {
                // A null Joins list counts as zero participants.
                if (_item.Joins == null)
                {
                    return 0;
                }

                return _item.Joins.Count;
            }
        }

        /// <summary>
        ///     显示成员列表
        /// </summary>
        private void ShowMemberList()
        {
            // Closing first means the participant popup is opened again with this row's item id,
            // even when it is already open.
            UIMgr.Instance.Close(EUIPage.Ui_Participant_Pop);
            UIMgr.Instance.OpenWithInt(EUIPage.Ui_Participant_Pop, _item.ItemId);
        }

        /// <summary>
        ///     点击购买
        /// </summary>
        private void ClickBuy()
        {
            // Fills the shared popup with this row's id, discounted price, localized name and
            // count before showing it. Without a popup, nothing happens.
            if (_groupBuy != null)
            {
                _groupBuy.SetInfo(_item.ItemId, _item.CurPrice, Name, _item.ItemCount);
                _groupBuy.Show();
            }
        }

        public void SetInfo(GroupPurchaseItemData item, UiGroupPurchaseBuy groupBuy)
        {
            _item = item;
            // The item id becomes the config key by concatenation with an empty string.
            GroupLines = ConfigMgr.Instance.getLine(item.ItemId + string.Empty, "union_shop_gp", true);
            ItemLines = ConfigMgr.Instance.getLine(item.ItemId + string.Empty, "item_bag", true);
            _groupBuy = groupBuy;
            _icon.spriteName = Icon;
            _box.spriteName = Box;
            _itemName.text = Name;
            _num.text = item.ItemCount + string.Empty;
            // The original total is the per-unit display price times the count, for example 300 ×
            // 4 = 1200. The price is cast to int before the multiplication.
            var oriTotalPrice = (int)OriPrice*item.ItemCount;
            _ori.text = oriTotalPrice.ToPermil() + I18N.T("union_7");
            _cur.text = item.CurPrice.ToPermil() + I18N.T("union_7");
            // Shows participants against the minimum, so 3 joins and a minimum of "5" give "3/5".
            _peop.text = string.Format("{0}/{1}", Partipaters, item.MinMember);
            _btnBuy.isEnabled = !HasIn;

            _btnBuyLabel.text = HasIn ? I18N.T("union_shop_12") : I18N.T("union_shop_11");
            // ClickBuy is attached only when the item has a positive end time.
            if (item.EndTime > 0)
            {
                UIEventListener.Get(_btnBuy.transform).onClick = ClickBuy;
            }
           
            // Removes the previous item's countdown so a reused row does not run two timers that
            // write to the same label.
            if (_timerId > 0) TimerMgr.Instance.RemoveTimer(_timerId);
            // The callback returns false once the label is destroyed or the end time is reached,
            // disabling buy in the latter case. Otherwise it writes the remaining time and returns
            // true. Example: EndTime 1000 and server time 940 pass 60 to FormatTimeStr.
            _timerId = TimerMgr.Instance.AddTimer(() =>
            {
                // Unity's bool conversion is false for a destroyed object as well as for null.
                if (!_time) return false;
                if (item.EndTime - (int)DateTimeUtil.ServerTime <= 0)
                {
                    if (_btnBuy)
                        _btnBuy.isEnabled = false;
                    return false;
                }

                _time.text = UIUsefulTool.FormatTimeStr(item.EndTime - (int)DateTimeUtil.ServerTime);
                return true;
            }, 0, 1);


            _bg.color = BgColor;
        }
    }

    /// <summary>
    /// Confirmation popup for joining a group purchase. SetInfo stores the item id and builds the
    /// description, ClickBuy sends the join request behind a request block, and the join response
    /// hides the popup again.
    /// </summary>
    private class UiGroupPurchaseBuy : UiComponent
    {
        private readonly UILabel _desc;
        private int _itemId;

        public UiGroupPurchaseBuy(Transform trans)
            : base(trans)
        {
            Transform tmp;
            tmp = GetChild(trans, "Bg-black");
            // Subscribes to the static message event apart from the page; Dispose removes this
            // subscription.
            NetMsgHandler.OnRecvMsg += OnRecvMsg;
            UIEventListener.Get(tmp).onClick = ClickBg;
            UILabel t = GetElement<UILabel>(trans, "Top_Title");
            t.text = I18N.T("union_shop_16");
            _desc = GetElement<UILabel>(trans, "Lbl_info");

            tmp = GetChild(trans, "Bottom_info/BtnCancel");
            UIEventListener.Get(tmp).onClick = ClickCancel;
            UILabel l = GetElement<UILabel>(trans, "Bottom_info/BtnCancel/Lbl");
            l.text = I18N.T("chat_12");

            tmp = GetChild(trans, "Bottom_info/BtnOk");
            UIEventListener.Get(tmp).onClick = ClickBuy;
            UILabel b = GetElement<UILabel>(trans, "Bottom_info/BtnOk/Lbl");
            b.text = I18N.T("btn_city_21");

            Hide();
        }

        public override void Dispose()
        {
            base.Dispose();

            NetMsgHandler.OnRecvMsg -= OnRecvMsg;
        }

        private void OnRecvMsg(message_id msgid, IExtensible resp)
        {
            // Any join response, success or failure, closes the request block that ClickBuy opened
            // and hides the popup. The page handles the error code separately.
            if (msgid == message_id.MSG_ID_league_group_shop_join_response)
            {
                UIMgr.Instance.CloseReqBlock();
                Hide();
            }
        }

        private void ClickBg()
        {
            Hide();
        }

        private void ClickCancel()
        {
            Hide();
        }

        private void ClickBuy()
        {
            var request = new c2s_league_group_shop_join_request();
            // Uses the id that the last SetInfo stored, cast to uint for the proto field.
            request.item_id = (uint) _itemId;
            var buf = Serialize.GetProtocolBuffer(request);
            // The request block opened here stays up until OnRecvMsg receives the join response.
            UIMgr.Instance.OpenReqBlock();
            NetMgr.Instance.SendMessageToGameSvr((short) message_id.MSG_ID_league_group_shop_join_request, buf);
        }

        public void SetInfo(int itemid, long curPrice, string name, int count)
        {
            string s = I18N.T("union_shop_14");
            _itemId = itemid;
            // s1 and s2 are wrapped in NGUI color tags and passed as format arguments 0 and 1 to
            // the localized union_shop_14 text. For example, name Wood and count 3 give "[Wood]
            // *3" in s2.
            string s1 = "[" + "004400" + "]" + curPrice + I18N.T("union_7") + "[-]";
            string s2 = "[" + "004400" + "]" + "[" + name + "] " + "*" + count + "[-]";
            _desc.color = Color.white;
            // The outer tag colors the whole text, and each [-] closes the color tag it pairs
            // with.
            _desc.text = "[381800]" + string.Format(s, s1, s2) + "[-]";
        }
    }
}
