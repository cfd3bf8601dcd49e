/*
 * Shows a two-choice trade popup for the ShipTradeData passed as the window argument. fillContent
 * closes the window when the data is missing. Otherwise InitPanel activates the ProductProcess or
 * Tax child, and InitLeft and InitRight each look up their trade row in "random_event_trade" and
 * its item in "item_bag" to fill the icon, rarity frame, count and name. For ProductProcess the
 * left side costs castle silver and the right side costs user gold, and the button of any side the
 * player cannot afford is disabled. Clicking a side requests that trade's reward and closes the
 * popup, and clicking the mask just closes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UiShipTrade : UIBase
{
    private ShipTradeData _data = null;
    private Transform _panel = null;
    private UISprite _leftIcon = null;
    private UISprite _leftBox = null;
    private UILabel _leftCounter = null;
    private UILabel _leftPrice = null;
    private UILabel _leftName = null;
    private UIButton _btnLeft = null;
    private UISprite _rightIcon = null;
    private UISprite _rightBox = null;
    private UILabel _rightCounter = null;
    private UILabel _righPrice = null;
    private UILabel _righName = null;
    private UIButton _btnRight = null;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Trade_ships_POP");
    }

    /// <summary>
    /// Only ProductProcess, ResTax and ItemTax select a panel; any other type leaves _panel null
    /// and is logged. Must run before InitLeft and InitRight, which look up their price label and
    /// button under _panel.
    /// </summary>
    private void InitPanel()
    {
        switch (_data.TradeType)
        {
            case ShipTradeType.ProductProcess:
                _panel = getChild("ProductProcess");
                break;
            case ShipTradeType.ResTax:
            case ShipTradeType.ItemTax:
                _panel = getChild("Tax");
                break;
        }

        if (_panel)
        {
            if (!_panel.gameObject.activeSelf)
            {
                _panel.gameObject.SetActive(true);
            }
        }
        else
        {
            Log.ETag("ship", "can not found the panel type:{0}", _data.TradeType);
        }

    }

    private void InitLeft()
    {
        
        // Widgets are looked up and cached once; a non-null _leftIcon marks that this was done.
        if(_leftIcon == null)
        {
            _leftIcon = getElement<UISprite>("IconLeft");
            _leftBox = getElement<UISprite>("IconLeft/Box");
            _leftCounter = getElement<UILabel>("IconLeft/Lbl_num");
            _leftName = getElement<UILabel>("IconLeft/Lbl_name");
            _leftPrice = getElement<UILabel>(_panel, "btnLeft/Lbl");
            _btnLeft = getElement<UIButton>(_panel, "btnLeft/Btn");
            // This is the same path as _leftPrice, so for ProductProcess the price text written
            // below replaces this confirm text.
            UILabel lblConfirmLeft = getElement<UILabel>(_panel, "btnLeft/Lbl");
            lblConfirmLeft.text = I18N.T("race_info_8");
        }
        
        Dictionary<string, string> dic = ConfigMgr.Instance.getLine(_data.LeftTradeItem + "", "random_event_trade");
        // A missing row returns before the click handler is attached, leaving this side's button
        // without a handler from this call.
        if (dic == null)
        {
            Log.ETag("ship", "can not found the record id:{0} table:random_event_trade", _data.LeftTradeItem);
            return;
        }

        int itemid = int.Parse(dic["item"]);

        Dictionary<string, string> dic2 = ConfigMgr.Instance.getLine(itemid + "", "item_bag");
        if (dic2 == null)
        {
            Log.ETag("ship", "can not found the record id:{0} table:item_bag", itemid);
            return;
        }
        _leftIcon.spriteName = dic2["icon"];
        _leftBox.spriteName = Utils.GetQ(dic2["rare"]);
        _leftCounter.text = dic["num"];
        _leftName.text = I18N.T(dic2["key_name"]);


        switch (_data.TradeType)
        {

            case ShipTradeType.ProductProcess:

                string silverStr = dic["silver"];
                int silver = 0;
                // An empty silver column counts as 0, which shows the "27" text and leaves the
                // button's enabled state untouched.
                if (!string.IsNullOrEmpty(silverStr))
                {
                    silver = int.Parse(silverStr);
                }

                if (silver == 0)
                {
                    _leftPrice.text = I18N.T("27");
                }
                else
                {
                    UserCastleInfo cInfo = DataMgr.CurCastleInfo; 
                    // Silver is compared against the castle's current resource. An affordable cost
                    // is shown through ToPermil; a shortfall shows the raw number in red and
                    // disables the button.
                    if (cInfo.Res_sliver.CurrentNum >= silver)
                    {
                        _leftPrice.text = StringExtend.ToPermil(silver);
                        _btnLeft.isEnabled = true;
                    }
                    else
                    {
                        _leftPrice.text = string.Format("[{0}]{1}[-]", "FF2200", silver);
                        _btnLeft.isEnabled = false;
                    }
                }


                break;
        }

        // Tax types skip the switch, so their button keeps its enabled state and the label keeps
        // the confirm text.
        UIEventListener.Get(_btnLeft.gameObject).onClick = ClickLeft;
    }

    /// <summary>
    /// Sends the left trade id for the current castle and then closes; when the data is null, an
    /// exception is reported instead of sending a request.
    /// </summary>
    private void ClickLeft()
    {
        if (_data != null)
        {
            ShipTradeMgr.Instance.ReqShipTradeReward(DataMgr.CCastleGuid, _data.LeftTradeItem);

            CloseWindow();
        }
        else
        {
            GalveniaSDK.ReportException("ship", "ShipTradeData is null", "ClickLeft");
        }

        
    }



    private void ClickRight()
    {
        if (_data != null)
        {
            ShipTradeMgr.Instance.ReqShipTradeReward(DataMgr.CCastleGuid, _data.RightTradeItem);
            CloseWindow();
        }
        else
        {
            GalveniaSDK.ReportException("ship", "ShipTradeData is null", "ClickRight");
        }
    }
    /// <summary>
    /// Mirrors InitLeft for the right side, pricing in user gold instead of castle silver.
    /// </summary>
    private void InitRight()
    {

        if (_rightIcon == null)
        {
            _rightIcon = getElement<UISprite>("IconRight");
            _rightBox = getElement<UISprite>("IconRight/Box");
            _rightCounter = getElement<UILabel>("IconRight/Lbl_num");
            _righName = getElement<UILabel>("IconRight/Lbl_name");
            _righPrice = getElement<UILabel>(_panel, "btnRight/Lbl");
            _btnRight = getElement<UIButton>(_panel, "btnRight/Btn");
            UILabel lblConfirmRight = getElement<UILabel>(_panel, "btnRight/Lbl");
            lblConfirmRight.text = I18N.T("race_info_8");
        }

        
        Dictionary<string, string> dic = ConfigMgr.Instance.getLine(_data.RightTradeItem + "", "random_event_trade");
        if (dic == null)
        {
            Log.ETag("ship", "can not found the record id:{0} table:random_event_trade", _data.RightTradeItem);
            return;
        }

        int itemid = int.Parse(dic["item"]);

        Dictionary<string, string> dic2 = ConfigMgr.Instance.getLine(itemid + "", "item_bag");
        if (dic2 == null)
        {
            Log.ETag("ship", "can not found the record id:{0} table:item_bag", itemid);
            return;
        }

        _rightIcon.spriteName = dic2["icon"];
        _rightBox.spriteName = Utils.GetQ(dic2["rare"]);
        _rightCounter.text = dic["num"];
        _righName.text = I18N.T(dic2["key_name"]);


        switch (_data.TradeType)
        {

            case ShipTradeType.ProductProcess:

                string goldStr = dic["gold"];
                int gold = 0;
                if (!string.IsNullOrEmpty(goldStr))
                {
                    gold = int.Parse(goldStr);
                }
                
                if (gold == 0)
                {
                    _righPrice.text = I18N.T("27");
                }
                else
                {
                    // Gold comes from user data, not from the castle: with 500 gold, a cost of 500
                    // is affordable, while 501 is shown in red with the button disabled.
                    if (DataMgr.Instance.UserData.Gold >= gold)
                    {
                        _righPrice.text = StringExtend.ToPermil(gold);
                        _btnRight.isEnabled = true;
                    }
                    else
                    {
                        _righPrice.text = string.Format("[{0}]{1}[-]", "FF2200", gold);
                        _btnRight.isEnabled = false;
                    }
                }

                break;
        }

        UIEventListener.Get(_btnRight.gameObject).onClick = ClickRight;
    }

    protected override void fillContent()
    {
        
        // The argument data is read first; the mask's close handler is attached even when the data
        // is missing.
        _data = this.GetArgData<ShipTradeData>();
        
        Transform mask = getChild("Mask");
        UIEventListener.Get(mask).onClick = CloseWindow;

        if (_data != null)
        {
            // Order matters: InitPanel sets _panel, which both Init methods need.
            InitPanel();
            InitLeft();
            InitRight();

            UILabel lbl_info2 = getElement<UILabel>("Lbl_info/Lbl_info");
            // The description text depends on the trade type; any other type keeps the prefab
            // text.
            switch (_data.TradeType)
            {
                case ShipTradeType.ProductProcess:
                    lbl_info2.text = I18N.T("random_event_trade_02");
                    break;
                case ShipTradeType.ResTax:
                    lbl_info2.text = I18N.T("random_event_trade_03");
                    break;
                case ShipTradeType.ItemTax:
                    lbl_info2.text = I18N.T("random_event_trade_04");
                    break;
            }
        }
        else
        {
            Log.ETag("ship", "the shipdata is null");
            Close();
            return;
        }

        UILabel lblTitle = getElement<UILabel>("bg/Lbl_title");
        lblTitle.text = I18N.T("random_event_trade_01");
    }

    private void CloseWindow()
    {
        Close();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }
}
