/*
 * Shows a purchase popup for one item described by the ItemPos passed when it opens, lets the
 * player pick a quantity with plus and minus buttons, a slider and a text field, and sends the
 * purchase along a path chosen by BuyType. fillContent reads the price rows from the item_shop and
 * map_zone_shop tables and computes the largest allowed quantity once with GetItemBuyMax. It then
 * wires every control so that _itemCount, the input text and the slider stay in step, and each
 * change reprices through UpItemNeedGold. The popup shrinks its "bg" panel to zero and then
 * closes, either when the close mask is clicked or when an item-update event or a buy-and-use
 * response arrives.
 */
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using proto;
using UnityEngine;

public class UIShopItemPop : UIBase
{
    private UILabel _userGold;
    private ItemPos _itemPos;
    private UISprite _itemIcon;

    /// <summary>
    /// Config rows for the item: _shopLine prices ItemShop, ResourceList and SpeedUp purchases
    /// through "pricegold", and _nodeShopLine prices NodeShop purchases through "price".
    /// </summary>
    private Dictionary<string, string> _shopLine;
    private Dictionary<string, string> _nodeShopLine;

    /// <summary>
    /// _usreGold is the total cost of the current quantity, recomputed by UpItemNeedGold.
    /// _itemCount is the chosen quantity, and each of the four control handlers keeps it between 1
    /// and the buy maximum.
    /// </summary>
    private long _usreGold;
    private long _itemCount;

    /// <summary>
    /// _mask is the "bg" panel that is scaled to zero before closing; _btnClose is the "Bg_mask"
    /// object whose click starts that close.
    /// </summary>
    private Transform _mask, _btnClose;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Prop_namePOP");
    }

    protected override void addEventListener()
    {
        // Both subscriptions end in NotifyItemUpdataFunc, which closes the popup;
        // removeEventListener undoes both.
        EventMgr.Instance.AddEventListener<proto.new_message.s2c_buyitem_use_response>(ECoreEventType.EID_UpdateRes, UpdateRes);
        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
    }

    protected override void fillContent()
    {
        _itemPos = GetArgData<ItemPos>();
        // Each open starts at a quantity of one.
        _itemCount = 1;

        //商店表
        _shopLine = ConfigMgr.Instance.getLine(_itemPos.ItemId, "item_shop");
        // A missing item_shop row is only logged, and opening continues.
        if (_shopLine == null)
            Log.ETag("cfg", "can not found the record id {0} table item_shop", _itemPos.ItemId);

        //节点商店表
        _nodeShopLine = ConfigMgr.Instance.getLine(_itemPos.ShopId, "map_zone_shop");
        //购买类型

        SetGoodsIcon();

        //提示


        UILabel purchaseHaveLbl = getElement<UILabel>("bg/top/Bottom_info/Lbl");
        purchaseHaveLbl.text = I18N.T("shop_9");

        UIButton increaseButton = getElement<UIButton>("bg/top/Bottom_info/addBtn");
        UISlider itemSlider = getElement<UISlider>("bg/top/Bottom_info/Slider");
        UIInput itemInput = getElement<UIInput>("bg/top/Bottom_info/Input_Num");

        UILabel title = getElement<UILabel>("bg/top/Bg_pop/lbl_Title");
        title.text = ItemMgr.Instance.GetItemName(_itemPos.ItemId, _itemPos.ItemType);

        // The maximum is computed once per open. A result of 0 or less (nothing affordable, or a
        // missing limit field) is raised to 1, so the controls still allow one unit and the slider
        // fractions have a non-zero denominator.
        long buyMaxCount = GetItemBuyMax();
        buyMaxCount = buyMaxCount > 0 ? buyMaxCount : 1;

        // Plus stops at the maximum. After a step it refreshes the text, the cost and the slider
        // fraction; for example, 3 of 8 sets the slider to 0.375.
        increaseButton.onClick.Add(new EventDelegate(() =>
        {
            //当前持有数量
            if (_itemCount >= buyMaxCount)
                return;
            _itemCount += 1;

            
            itemInput.value = _itemCount.ToString();

            //更新需要的金钱数量
            UpItemNeedGold();
            itemSlider.value = _itemCount * 1f / buyMaxCount;
        }));

        UIButton decreaseButton = getElement<UIButton>("bg/top/Bottom_info/subnBtn");
        // Minus stops at 1, the smallest quantity that any control allows.
        decreaseButton.onClick.Add(new EventDelegate(() =>
        {
            //当前持有数量
            if (_itemCount <= 1)
                return;
            _itemCount -= 1;

            
            itemInput.value = _itemCount.ToString();
            //更新需要的金钱
            UpItemNeedGold();
            itemSlider.value = _itemCount * 1f / buyMaxCount;
        }));

        UIButton pushBtn = getElement<UIButton>("bg/top/Btn");
        UIEventListener.Get(pushBtn).onClick = delegate
        {
            // BuyType picks the purchase path: the item shop request with the quantity, the node
            // shop request with the shop id, or, for ResourceList and SpeedUp, the UIItem carried
            // in ItemPos, which buys and uses in one step. The long quantity is cast to int on
            // every path except the node shop.
            switch (_itemPos.BuyType)
            {
                //商店
                case BuyType.ItemShop:
                    ItemMgr.Instance.BuyItem_Request(1, _itemPos.ItemId, (int)_itemCount, "{}");
                    break;

                //节点商店//联盟商店
                case BuyType.NodeShop:
                    AreaNodeData.Instance.BuyAreaNodeShopItem(_itemPos.ShopId, _itemCount);
                    break;

                case BuyType.ResourceList:
                    if (_itemPos.Item != null)
                        BuyAndUse(_itemPos.Item, (int)_itemCount);
                    else
                        Log.ETag("resList", "Pos.item is null");
                    break;

                case BuyType.SpeedUp:
                    if (_itemPos.Item != null)
                        BuyAndUse(_itemPos.Item, (int)_itemCount);
                    else
                        Log.ETag("resList", "Pos.item is null");
                    break;
            }
        };

        //拥有金钱数量
        _userGold = getElement<UILabel>("bg/top/Btn/Lbl_num");

        itemSlider.onChange.Add(new EventDelegate(() =>
        {
            // The slider fraction maps back to a whole count. With a maximum of 8, a value of 0.4
            // gives 3.2, which rounds to 3; a value near 0 rounds to 0 and is raised to 1.
            _itemCount = Mathf.RoundToInt(itemSlider.value * buyMaxCount);
            _itemCount = _itemCount > 0 ? _itemCount : 1;
            itemInput.value = _itemCount.ToString();

            //更新需要的金钱数量
            UpItemNeedGold();
        }));

        itemInput.onSubmit.Add(new EventDelegate(() =>
        {
            // An empty submission moves the slider to 0 and skips parsing.
            if (itemInput.value == string.Empty)
            {
                itemSlider.value = 0;
                return;
            }

            // Text that is not a number reads as 0; the count is capped at the maximum and, as the
            // slider does, raised to at least 1.
            long.TryParse(itemInput.value, out _itemCount);
            //限制最大输入
            if (_itemCount > buyMaxCount)
                _itemCount = buyMaxCount;
            _itemCount = _itemCount > 0 ? _itemCount : 1;

            itemInput.value = _itemCount.ToString();
            // Example with a maximum of 8: typing 20 is capped at 8, "8" is written back and the
            // slider moves to 1.0.
            itemSlider.value = _itemCount * 1f / buyMaxCount;

            //更新需要的金钱数量
            UpItemNeedGold();
        }));

        itemInput.value = _itemCount.ToString();

        //道具描述
        UILabel itemInfo = getElement<UILabel>("bg/top/Top_info/Lbl_info");
        itemInfo.text = ItemMgr.Instance.GetItemDescription(_itemPos.ItemId, _itemPos.ItemType);

        //道具icon
        _itemIcon = getElement<UISprite>("bg/icon/Icon");
        _itemIcon.spriteName = ItemMgr.Instance.GetItemIcon(_itemPos.ItemId, _itemPos.ItemType);

        //道具品质
        UISprite itemQuality = getElement<UISprite>("bg/icon/Icon/Side");
        itemQuality.spriteName = ItemMgr.Instance.GetItemQuality(_itemPos.ItemId, _itemPos.ItemType);
        var line = ItemMgr.Instance.GetItemLine(_itemPos.ItemId, _itemPos.ItemType);
        Utils.CreateItemCount(itemQuality, line);

        _mask = getElement<Transform>("bg");
        _btnClose = getElement<Transform>("Bg_mask");
        // Closing is animated first: "bg" shrinks to zero over 0.2 s with linear easing, and Close
        // runs from the tween's completion callback.
        UIEventListener.Get(_btnClose).onClick = delegate
        {
            DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetEase<DG.Tweening.Tweener>(ShortcutExtensions.DOScale(_mask, Vector3.zero, 0.2f), DG.Tweening.Ease.Linear), new DG.Tweening.TweenCallback(Close));
            
        };

        // Runs after _itemIcon is assigned, because ItemIconTween moves that icon.
        ItemIconTween();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_buyitem_use_response>(ECoreEventType.EID_UpdateRes, UpdateRes);
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
    }

    void UpdateRes(CoreEvent<proto.new_message.s2c_buyitem_use_response> arg)
    {
        // A buy-and-use response is routed through the same handler as the item-update event, so
        // either one closes the popup.
        NotifyItemUpdataFunc((int)arg.Data.item_id, 0);
    }

    public override void ClickReturnBack()
    {
        // The back action calls the mask's click handler, so it uses the same animated close;
        // fillContent must have run first so that _btnClose is set.
        UIEventListener.Get(_btnClose).onClick();
    }
    /// <summary>
    /// 购买且使用道具(用于垒球，加速...道具)
    /// </summary>
    /// <param name="item"></param>
    /// <param name="count"></param>
    void BuyAndUse(UIItem item, int count)
    {
        item.BuyAndUse(count);
    }


    void ItemIconTween()
    {
        // The icon flies from the position stored in ItemPos.Pos to the local position of
        // "Icon_bg" over 0.5 s while the "bg/top" panel stays hidden; a 0.4 s timer shows the
        // panel again near the end of the flight.
        Vector3 offset = getElement<Transform>("bg/top/Icon_bg").localPosition;
        Transform top = getElement<Transform>("bg/top");
        top.gameObject.SetActive(false);

        _itemIcon.transform.localPosition = _itemPos.Pos;
        DG.Tweening.TweenSettingsExtensions.SetEase<DG.Tweening.Tweener>(ShortcutExtensions.DOLocalMove(_itemIcon.transform, offset, 0.5f, false), DG.Tweening.Ease.Linear);

        TimerMgr.Instance.AddTimer(() =>
        {
            // The Unity object check skips the reactivation if the panel was destroyed, for
            // example when the popup closed before the timer fired.
            if (top)
                top.gameObject.SetActive(true);
            return false;
        }, 0.4f);
    }

    /// <summary>
    /// 更新需要金钱
    /// </summary>
	private void UpItemNeedGold()
    {
        // The colour resets to white on every call, so a red warning clears once the cost fits
        // again.
        _userGold.color = Color.white;
        switch (_itemPos.BuyType)
        {
            case BuyType.ItemShop:
            case BuyType.ResourceList:
            case BuyType.SpeedUp:
                // Shop-priced types compare "pricegold" times the quantity against the player's
                // gold. For example, 3 units at 50 cost 150, shown red if gold is under 150. N0
                // formatting adds digit grouping, so 1500 shows as 1,500 in cultures that group
                // with commas.
                _usreGold = _itemCount * int.Parse(_shopLine["pricegold"]);
                //判断用户是否有足够的金币
                if (_usreGold > DataMgr.Instance.UserData.Gold)
                    _userGold.color = Color.red;
                break;

            case BuyType.NodeShop:
                // Node shop prices use "price" and are compared against the player's
                // AllianceConri.
                _usreGold = _itemCount * int.Parse(_nodeShopLine["price"]);
                if (_usreGold > DataMgr.Instance.UserData.AllianceConri)
                    _userGold.color = Color.red;
                break;
        }        
        _userGold.text = _usreGold.ToString("N0");
    }

    /// <summary>
    /// 通知购买道具使用道具结果
    /// </summary>
    void NotifyItemUpdataFunc(int itemId, int addCount)
    {
        //购买成功关闭购买界面
        DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Tweener>(DG.Tweening.TweenSettingsExtensions.SetEase<DG.Tweening.Tweener>(ShortcutExtensions.DOScale(_mask, Vector3.zero, 0.2f), DG.Tweening.Ease.Linear), new DG.Tweening.TweenCallback(Close));
    }


    /// <summary>
    /// 计算道具最大购买数量
    /// </summary>
	long GetItemBuyMax()
    {
        // Starts from the affordable count by integer division; for example, gold 1000 at price
        // 300 gives 3. ResourceList and SpeedUp are further capped by the item's use_limit, and
        // SpeedUp is also capped by the time left on the bar. Buy types not listed return 0.
        long itemTotalCount = 0;

        //道具购买表
        Dictionary<string, string> itemLine = ItemMgr.Instance.GetItemLine(_itemPos.ItemId, _itemPos.ItemType);
        switch (_itemPos.BuyType)
        {
            case BuyType.ItemShop:
                //计算道具可买总数
                itemTotalCount = DataMgr.Instance.UserData.Gold / long.Parse(_shopLine["pricegold"]);
                break;

            case BuyType.NodeShop:
                // The node shop maximum is based on the user's LeagueGold in the league data.
                itemTotalCount = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueGold / long.Parse(_nodeShopLine["price"]);
                break;

            case BuyType.ResourceList:
                //计算可买总量
                itemTotalCount = DataMgr.Instance.UserData.Gold / long.Parse(_shopLine["pricegold"]);

                //计算最大使用可买总量
                int useItemLimit = 0;

                if (itemLine.ContainsKey("use_limit"))
                {
                    string str = itemLine["use_limit"];
                    // An empty use_limit means no limit (int.MaxValue). A missing field leaves the
                    // limit at 0, so the result is 0, which fillContent raises to 1.
                    useItemLimit = !string.IsNullOrEmpty(str) ? int.Parse(str) : int.MaxValue;
                }
                else
                {
                    Log.ETag("item", "itemLine does not contains field use_limit");
                }


                
                itemTotalCount = Mathf.Min((int)itemTotalCount, useItemLimit);
                break;

            case BuyType.SpeedUp:
                //计算道具可买总数
                itemTotalCount = DataMgr.Instance.UserData.Gold / long.Parse(_shopLine["pricegold"]);

                //计算最大使用可买总量
                int useItemSpeedLimit = 0;
                if (itemLine.ContainsKey("use_limit"))
                {
                    string str = itemLine["use_limit"];
                    useItemSpeedLimit = !string.IsNullOrEmpty(str) ? int.Parse(str) : int.MaxValue;
                }else
                {
                    Log.ETag("item", "itemLine does not contains field use_limit");
                }

                itemTotalCount = Mathf.Min((int)itemTotalCount, useItemSpeedLimit);

                //当前倒计时
                int seconds = _itemPos.Bar.Seconds - _itemPos.Bar.PassSeds - (int)DataMgr.Instance.AdvanceFinishTime;

                if (itemLine.ContainsKey("effect_value"))
                {
                    string str = itemLine["effect_value"];
                    int effectValue = int.Parse(str);
                    // Units beyond what the remaining time needs are cut off: 3600 s left with an
                    // effect_value of 300 allows at most 12. Without effect_value the maximum
                    // becomes 0.
                    itemTotalCount = Mathf.Min((int)itemTotalCount, seconds / effectValue);
                }else
                {
                    Log.ETag("item", "itemLine does not contains field effect_value");
                    itemTotalCount = 0;
                }

                break;
        }

        return itemTotalCount;
    }

    /// <summary>
    /// 设置贵金属Icon
    /// </summary>
    void SetGoodsIcon()
    {
        UISprite moneyIcon = getElement<UISprite>("bg/top/Btn/Icon");
        // The currency sprite follows the same BuyType split as pricing: one sprite for the
        // shop-priced types and another for the node shop.
        switch (_itemPos.BuyType)
        {
            //商店
            case BuyType.ItemShop:
            case BuyType.ResourceList:
            case BuyType.SpeedUp:
                moneyIcon.spriteName = "Spr_LiJiJianZao_JinBi";
                break;

            //节点商店//联盟商店
            case BuyType.NodeShop:
                moneyIcon.spriteName = "Spr_LianMeng_JuanXian";
                break;
        }
    }
}
