/*
 * Shows the workshop material screen. fillContent turns every "magic_produce" config row into a
 * MagicProduct, groups them by their color column and sorts each group. It also builds one tab per
 * child of Top_info/Bottom, tagged 1, 2, 3 and so on. Switching a tab on calls ShowList for that
 * color's list, which becomes _currentProducts, then applies the castle's MakeMaterialInfo to
 * restart the countdown timer and each item's shown duration. A buy click comes back to this
 * window as an event, which sends a make request or shows a notice; the response updates
 * _leftTime, the timer and the castle data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UiMagicWorkShopMaterial : UIBase
{
    /// <summary>
    /// Holds one row of the "magic_produce" table together with the UI widgets of the list item
    /// built for it; the widgets stay null until Init runs on an instantiated item.
    /// </summary>
    private class MagicProduct
    {
		private Transform _trans;
        private UISprite _icon;
        private UISprite _qua;
        private UILabel _lblName;
        private UILabel _lblLock;
        private UIButton _btnBuy;
        private UILabel _lblTime;

		/// <summary>
		/// color and time are parsed without checks, so a missing key or an empty value throws.
		/// level and power are optional and stay 0 when empty, which Init treats as no requirement.
		/// </summary>
		public MagicProduct(int id, Dictionary<string, string> dic)
        {
            Id = id;
            Color = int.Parse(dic["color"]);
            Time = int.Parse(dic["time"]);
            string l = dic["level"];
            if (!string.IsNullOrEmpty(l))
            {
                Level = int.Parse(l);
            }

            string p = dic["power"];
            if (!string.IsNullOrEmpty(p))
            {
                Power = int.Parse(p);
            }
        }

        private int Color { get; set; }
        private int Time { get; set;}
        private int Level { get; set; }
        public int Power { get; private set; }
        public int Id { get; private set; }

        /// <summary>
        /// Counts how many requirements the player does not yet meet, from 0 to 2, reading current
        /// user data on each call. It is the main sort key, so items the player already qualifies
        /// for come first.
        /// </summary>
        public int Order
        {
            
            get 
            {
                int i = 0;
                if (DataMgr.Instance.UserData.Level < Level)
                {
                    i++;
                }
                if (DataMgr.Instance.UserData.Power < Power)
                {
                    i++;
                }
                return i;
            }
        }
        

        /// <summary>
        /// Called every frame for each shown product, and returns early for a product whose item
        /// was never initialised. The button is enabled when CanMakeMaterial() is zero or less, the
        /// same test OnMagicWorkshopItemClicked uses before sending a request.
        /// </summary>
        public void LateUpdate()
        {
            if (_btnBuy == null)
            {
                return;
            }
            if (DataMgr.CurCastleInfo.CanMakeMaterial() <= 0)
            {
                _btnBuy.isEnabled = true;
            }
            else
            {
                _btnBuy.isEnabled = false;
            }
        }

        public void Init(Transform trans)
        {

            // Id also keys the "item_bag" table, which supplies the icon, rarity, name and
            // description.
            Dictionary<string, string> dic = ConfigMgr.Instance.getLine(Id, "item_bag");
            _icon = trans.FindChild("Icon_picture").GetComponent<UISprite>();
            // The tooltip text is built once here and captured by the press handler: the name
            // formatted with the item level, a newline, then the description.
            string pd = string.Format("{0}\n{1}", string.Format(I18N.T(dic["key_name"]), dic["lv"]), I18N.T(dic["key_description"]));
            UIEventListener.Get(_icon.gameObject).onPress = (GameObject go, bool state) =>
                {
                    Vector2 vec = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    // Moves the tip sideways away from the icon: a screen x of 200 becomes 90 and
                    // -200 becomes -95; y is raised by 35.
                    vec.x = vec.x >= 0 ? vec.x - 110 : vec.x + 105;
                    vec.y += 35;
                    UIMgr.Instance.ExplainTips(pd, state, vec, TipDirection.Bottom2Top, true, Vector2.zero);
                };
            _qua = trans.FindChild("Icon_picture/Side").GetComponent<UISprite>();
            _lblName = trans.FindChild("Lbl_info").GetComponent<UILabel>();
            _lblLock = trans.FindChild("lblLock").GetComponent<UILabel>();
            _btnBuy = trans.FindChild("BuyButton").GetComponent<UIButton>();
            _lblTime = trans.FindChild("BuyButton/lbl_GoldNum").GetComponent<UILabel>();
            // Clicks go through BtnClicked, which raises an event instead of calling the window
            // directly.
            _btnBuy.onClick.Add(new EventDelegate(BtnClicked));

            _icon.spriteName = dic["icon"];
            string _Side = Utils.GetQ(dic["rare"]);
            _qua.spriteName = _Side;

            _lblName.text = string.Format(I18N.T(dic["key_name"]), dic["lv"]);

            // The level requirement is checked before power, so a row with both set only ever
            // shows the level lock. With neither set, both the button and the lock label are
            // hidden.
            if (Level > 0)
            {
                if (DataMgr.Instance.UserData.Level >= Level)
                {
                    _btnBuy.gameObject.SetActive(true);
                    _lblLock.gameObject.SetActive(false);
                }
                else
                {
                    _btnBuy.gameObject.SetActive(false);
                    _lblLock.gameObject.SetActive(true);
                    // Red-tagged lock text, with the required level filled into the localized
                    // format.
                    _lblLock.text = string.Format("[{0}]{1}[-]", "FF2200", string.Format(I18N.T("magic_produce_07"), Level));
                }
            }
            else if(Power > 0)
            {
                if (DataMgr.Instance.UserData.Power >= Power)
                {
                    _btnBuy.gameObject.SetActive(true);
                    _lblLock.gameObject.SetActive(false);
                }
                else
                {
                    _btnBuy.gameObject.SetActive(false);
                    _lblLock.gameObject.SetActive(true);
                    // Shows the player's current power and the required power, each passed through
                    // NumFormat.
                    _lblLock.text = string.Format("[{0}]{1}[-]", "FF2200", string.Format(I18N.T("magic_produce_08"), UIUsefulTool.NumFormat(DataMgr.Instance.UserData.Power), UIUsefulTool.NumFormat(Power)));
                }
            }
            else
            {
                _btnBuy.gameObject.SetActive(false);
                _lblLock.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Divides the base time by 1 plus the speed percent: Time 3600 with speed 20 gives 3600 /
        /// 1.2 = 3000, and speed 0 leaves it unchanged. The label test uses Unity's null check, so
        /// items whose Init never ran are skipped.
        /// </summary>
        public void UpdateTime(int speed)
        {
            if (_lblTime)
            {
                _lblTime.text = UIUsefulTool.FormatTimeStr( Mathf.RoundToInt(Time * 1f / (1f + speed / 100f)));
            }
        }

        private void BtnClicked()
        {
            // Sends itself as the event payload; the window subscribes in addEventListener and
            // reads Id from it.
            EventMgr.Instance.DispatchEvent(new CoreEvent<MagicProduct>(UiEventDefine.EVENT_MAGIC_PRODUCE_ITEM_ClICKED, this));
        }
    }

    /// <summary>
    /// Products keyed by their color column value; filled in fillContent.
    /// </summary>
    private Dictionary<int/*color*/, List<MagicProduct>> _products = null;

    /// <summary>
    /// The list currently shown; LateUpdate and ProcessWorkShopMaterialInfo act only on these.
    /// </summary>
    private List<MagicProduct> _currentProducts = null;

    private UITable _table = null;
    private UIScrollView _view = null;
    private Transform _item = null;
    private UILabel _time = null;
    private UILabel _speed = null;

    private UIButton _btnHelp = null;

    /// <summary>
    /// Threshold for the green or red countdown color. GetTimeStr computes it from the user level
    /// on first use and keeps it after that; 0 means not yet computed.
    /// </summary>
    private int _totalTime = 0;
    /// <summary>
    /// Handle from TimerMgr; -1 means no timer has been started.
    /// </summary>
    private int _timer = -1;
    /// <summary>
    /// The remaining count, read and decremented by the timer callback.
    /// ProcessForgeWorkshopMaterial overwrites it, so a running timer carries on from the new
    /// value.
    /// </summary>
    private int _leftTime;

    public override void Open( UIData uidata , object data = null )
    {
        base.Open(uidata,data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "WorkshopMaterial");
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<MagicProduct>(UiEventDefine.EVENT_MAGIC_PRODUCE_ITEM_ClICKED, OnMagicWorkshopItemClicked);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<MagicProduct>(UiEventDefine.EVENT_MAGIC_PRODUCE_ITEM_ClICKED, OnMagicWorkshopItemClicked);
    }

    /// <summary>
    /// When CanMakeMaterial() is zero or less, requests one unit of the clicked material for the
    /// current castle; otherwise it only shows a notice.
    /// </summary>
    private void OnMagicWorkshopItemClicked(CoreEvent<MagicProduct> arg)
    {
        if (DataMgr.CurCastleInfo.CanMakeMaterial() <= 0)
        {
            ReqForgeWorkshopMaterial(DataMgr.CCastleGuid, arg.Data.Id, 1);
        }
        else
        {
            UIMgr.Instance.AddMainUINotifyWithCamera(I18N.T("magic_produce_06"));
        }
    }

    /// <summary>
    /// arg is a tab tag, and it equals a color key because fillContent tags the tabs 1, 2, 3 in
    /// order.
    /// </summary>
    private void OnMagicWorkshopMaterialItemClicked( int arg )
    {
        if (_products != null)
        {
            if (_products.ContainsKey(arg))
            {
                List<MagicProduct> ps = _products[arg];
                ShowList(_table, ps);
                // Refreshes the timer and the new items' durations. It must come after ShowList
                // because UpdateTime only reaches the new _currentProducts.
                ProcessWorkShopMaterialInfo(DataMgr.CurCastleInfo.MakeMaterialInfo);
            }
            else
            {
                Log.ETag("cfg", "magic_produce does not contains {0}", arg);
            }
        }
        else
        {
            Log.ETag("cfg", "magic_produce init fail");
        }
        
    }

    /// <summary>
    /// Clears the table's existing children, then instantiates one copy of the _item template per
    /// product and binds it with Init. A failed copy is logged and skipped, but its product stays
    /// in _currentProducts with null widgets, which LateUpdate and UpdateTime both tolerate.
    /// </summary>
    private void ShowList(UITable table,  List<MagicProduct> products)
    {
        if (table)
        {

            table.transform.RemoveAllChildImmediate();
            _currentProducts = products;
            for (int i = 0, imax = products.Count; i < imax; i++ )
            {
                Transform item = UnityEngineExtends.InstantiateObj(_item);
                
                if (item == null)
                {
                    Log.ETag("magicproduct", "item ins fail");
                    continue;
                }
                item.SetGridChild(table.transform);
                products[i].Init(item);
            }

            // Repositioning the table and resetting the scroll view are queued on GameMgr behind a
            // null entry instead of being run here; the queued lambda re-tests table and _view
            // before using them.
            GameMgr.Instance.Enqueue(null);
            GameMgr.Instance.Enqueue(() =>
            {
                if (table)
                {
                    table.Reposition();
                }
                if (_view)
                { 
                    _view.ResetPosition();
                }
            });
        }

    }

    protected override void LateUpdate()
    {
        base.LateUpdate();
        if (_currentProducts != null)
        {
            for(int i = 0, imax = _currentProducts.Count ; i < imax ; i++)
            {
                _currentProducts[i].LateUpdate();
            }
        }
    }

    /// <summary>
    /// Builds the product data and the static UI. _currentProducts starts as color 1's list, so a
    /// table with no color 1 throws here.
    /// </summary>
    protected override void fillContent()
    {
        _products = new Dictionary<int,List<MagicProduct>>();
        Dictionary<string, Dictionary<string, string>> dic = ConfigMgr.Instance.getTable("magic_produce");
        List<int> keys = ConfigMgr.Instance.get_All_key("magic_produce");
        for (int i = 0, imax = keys.Count; i < imax; i++)
        {
            int key = keys[i];
            Dictionary<string, string> info = dic[key + ""];
            int color = int.Parse(info["color"]);
            if (!_products.ContainsKey(color))
            {
                _products[color] = new List<MagicProduct>();
            }
            _products[color].Add(new MagicProduct(key, info));
        }

        foreach (int color in _products.Keys)
        {
            // Order outweighs Id because its comparison is doubled. Order 0 against Order 1 gives
            // -2 plus at most 1, so Order decides whatever the ids are; only equal Orders leave
            // the choice to Id. Order is read at this moment, so later level or power changes do
            // not re-sort.
            _products[color].Sort((MagicProduct item1, MagicProduct item2) =>
            {
                return (item1.Order.CompareTo(item2.Order) * 2 + item1.Id.CompareTo(item2.Id));
            });
        }

        _currentProducts = _products[1];

        UIButton btnReturn = getElement<UIButton>("TopBg/Btn_Return");
        SetButtonClickEvent(btnReturn,CloseWindow);

        UILabel lblTitle = getElement<UILabel>("TopBg/lbl_Title");
        lblTitle.text = I18N.T("magic_produce_04");


        _table = getElement<UITable>("Function_panel/Panel/Grid");
        _view = getElement<UIScrollView>("Function_panel/Panel");


        _item = getChild("Item");

        _time = getElement<UILabel>("Top_info/Lbl_userinfo");
        _speed = getElement<UILabel>("Top_info/Lbl_info");

        _btnHelp = getElement<UIButton>("Top_info/Btn_Q");
        string tips = I18N.T("magic_produce_03");
        UIEventListener.Get(_btnHelp.gameObject).onPress = (go, state) =>
        {
            Vector2 vec = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            // Both branches move the tip left: x 100 becomes 40 and x -100 becomes -205.
            vec.x = vec.x >= 0 ? vec.x - 60 : vec.x - 105;
            UIMgr.Instance.ExplainTips(tips, state, vec
                , TipDirection.Rt2Lb
                , true, Vector2.zero);
        };

        UiTabControls tabCtrl = new UiTabControls();
        tabCtrl.OnTabPanelClicked += TabControls_OnTabPanelClicked;

        Transform bottom = getChild("Top_info/Bottom");
        for (int i = 0 , imax = bottom.childCount; i < imax; i++)
        {
            Transform child = bottom.GetChild(i);
            UiTabPanelBasic tab = tabCtrl.AddTab(child.GetComponent<UIToggle>());
            UILabel lbl = getElement<UILabel>(child, "Btn_All_enable/Label");
            // Tab index i maps to key suffix and tag i + 1. The first child shows
            // "magic_produce_color_01" and selects color 1; a tenth child would produce
            // "magic_produce_color_010".
            string name = I18N.T(string.Format("magic_produce_color_0{0}", i + 1));
            getElement<UILabel>(child, "Label").text = name;
            lbl.text = name;
            tab.SetTag(i + 1);
        }
    }
    
    private void TabControls_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
     
        // The click event also reaches this handler when a tab's toggle is off; only a tab whose
        // toggle is on loads a list.
        if (args.Toggle.value == true)
        {
            OnMagicWorkshopMaterialItemClicked(args.Panel.GetTag<int>());
        }

    }

    private void CloseWindow()
    {
        Close();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    /// <summary>
    /// Ids are cast to uint for the message, and the response is handled in
    /// RespForgeWorkshopMaterial.
    /// </summary>
    private void ReqForgeWorkshopMaterial(int cityid ,int mid , int num)
    {
        proto.new_message.c2s_make_material_request info_req = new proto.new_message.c2s_make_material_request();
        info_req.city_id = (uint)cityid;
        info_req.material_id = (uint)mid;
        info_req.material_num = num;
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.CODE._CODE_MATERIAL_MAKE_REQ, Serialize.GetProtocolBuffer<proto.new_message.c2s_make_material_request>(info_req), new NetCall(this.RespForgeWorkshopMaterial));
    }

    private void RespForgeWorkshopMaterial(byte[] msg)
    {
        proto.new_message.s2c_make_material_response rsp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_make_material_response>(msg);
        ProcessForgeWorkshopMaterial(rsp);
        
    }

    /// <summary>
    /// Also stores time into _leftTime; the timer callback passes the value the field already
    /// holds. The text is green when time is below _totalTime and red otherwise: at user level 4
    /// the threshold is 7200, so 7199 is green and 7200 is red.
    /// </summary>
    private string GetTimeStr(int time)
    {
        _leftTime = time;

        if (_totalTime == 0)
        {
            _totalTime = DataMgr.Instance.UserData.Level * 1800;
        }

        string color;
        if (time < _totalTime)
        {
            color = "008F01";
        }
        else
        {
            color = "FF2200";
        }
        return string.Format("[{0}]{1}{2}[-]", color, I18N.T("magic_produce_01"), UIUsefulTool.FormatTimeStr(time));
    }

    /// <summary>
    /// Removes any running timer so only one counts down. Each tick shows _leftTime and then
    /// decrements it; once it drops below zero it is clamped to 0, shown once more and the callback
    /// returns false. Starting at 2 shows 2, 1, 0, then 0 again. The callback also returns false if
    /// the time label is null.
    /// </summary>
    private void StartTimer(int leftTime)
    {
        if (_timer > -1)
        {
            TimerMgr.Instance.RemoveTimer(_timer);
        }
        _leftTime = leftTime;
        _timer = TimerMgr.Instance.AddTimer(() =>
            {
                if (_time == null)
                {
                    return false;
                }
                if (_leftTime < 0)
                {
                    _leftTime = 0;
                    _time.text = GetTimeStr(_leftTime);
                    return false;
                }
                else
                {
                    _time.text = GetTimeStr(_leftTime);
                    _leftTime--;
                    return true;
                }
            }, 0f, 1f, 0f);
    }

    private void ProcessWorkShopMaterialInfo(proto.new_message.s2c_make_material_info_response resp)
    {
        // Remaining time is the response end time minus the current server time; a value already
        // below zero makes the first tick show 0.
        StartTimer(resp.end_time - (int)DateTimeUtil.ServerTime);

        if(_currentProducts != null)
        {
            for (int i = 0, imax = _currentProducts.Count; i < imax; i++)
            {
                _currentProducts[i].UpdateTime(resp.add_speed);
            }
        }
        // The argument order puts the localized text first and the percentage after it, e.g. the
        // text followed by "20%".
        _speed.text = string.Format("{1}{0}%", resp.add_speed, I18N.T("magic_produce_02"));

        
    }

    /// <summary>
    /// Only error_id 0 counts as success; any other value goes to the server error dialog.
    /// </summary>
    private void ProcessForgeWorkshopMaterial(proto.new_message.s2c_make_material_response resp)
    {
        if (resp.error_id == 0)
        {
            string name = ConfigMgr.Instance.getValue((int)resp.material_id, "key_name", "item_bag");
            string lv = ConfigMgr.Instance.getValue((int)resp.material_id, "lv", "item_bag");
            string pname = string.Format(I18N.T(name), lv);
            UIMgr.Instance.AddMainUINotifyWithCamera(string.Format(I18N.T("magic_produce_05"), pname) , false, new Vctor2(0, 80));

            
            // Keeps the old count. If it was at or below zero, the previous timer has stopped or
            // never ran, so a new one is started. Otherwise the running timer picks up the new
            // _leftTime on its next tick.
            int ltemp = _leftTime;

            
            _leftTime = resp.end_time - (int)DateTimeUtil.ServerTime;
            if (ltemp <= 0)
            {
                StartTimer(_leftTime);
            }


            
            // Writes the new end time into the castle's cached info so that its total cooldown can
            // be recalculated.
            if(DataMgr.CurCastleInfo.MakeMaterialInfo != null)
            {
                DataMgr.CurCastleInfo.MakeMaterialInfo.end_time = resp.end_time;
                DataMgr.CurCastleInfo.CalMakeMaterialTotalCd();
            }
            else
            {
                Log.ETag("build", "DataMgr.Instance.MakeMaterialInfo is null");
            }
            
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }  
    }
}
