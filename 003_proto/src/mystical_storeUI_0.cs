/*
 * Runs a store panel that lists priced items from a server response, shows a merchant experience
 * bar and refresh countdowns, and lets the player pay to refresh the stock or buy items; a second,
 * small panel shows static localized help text. The opening response is read in fillContent, and
 * the rows are built in afterFillContent. Later state arrives through network callbacks and global
 * events, which either rebuild all rows or patch single rows found by the item ID stored in each
 * row's name. Resp, items and the widget references are shared by every handler, so OnInit must
 * have run before any callback or event touches them. Each server item becomes a MyscrialItem,
 * which pulls its icon, name, description and price icon from the item_bag table up front, so row
 * building only reads fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIMystical_store : UIBase
    {
        public int NewItemCount;                                                    //新的道具数量
        private UILabel title;                                                      //标题

        private Transform shopItem;                                                 //商店物品
        private UIScrollView shopView;                                              //商店面板
        private UIScrollView backpackView;                                          //背包物品

        private UISlider MerchantExp;
        /// <summary>
        /// Level copied from notifications in UpdateMysticalResponse and UpExpText; UpExp and
        /// ChangeButtonFun read Resp.level instead, so the two can hold different values.
        /// </summary>
        private int Mleveal;                                                        //当前商人等级
        private UILabel Exp;                                                        //满足显示
        private float CurExp;                                                       //当前兴趣值
        private float NextExp;                                                      //下一级所需兴趣值
        /// <summary>
        /// Set only from the latest notification; the opening countdown is read from Resp directly.
        /// </summary>
        private int left_time;                                                      //剩余刷新时间
        private int reduce_time;                                                    //继续降价时间


        //帮助按钮
        private UIButton Help1;
        private UIButton Help2;
        /// <summary>
        /// 文本TOP信息
        /// </summary>
        private UILabel TopLeftLable1;
        private UILabel TopLeftLable_en2;
        private UILabel TopRightLable;
        private UILabel TopRightLable_en;
        //列表Grid
        private UIGrid backpackGrid;                                                //背包Grid
        private UITable shopGrid;                                                   //商店Grid

        //刷新UI
        private UILabel RefTime;                                                    //刷新道具时间
        private UILabel ShortRefTime;                                               //利息几小时清零
        private UIButton Btn_Ref;                                                   //刷新按钮
        /// <summary>
        /// Sprite on the same object as Btn_Ref; every change sets both spriteName and the button's
        /// normalSprite, so the chosen skin stays when the button returns to its normal state.
        /// </summary>
        private UISprite FreeFle;
        private UILabel NextRefMonry;                                               //下一次刷新需求金币          
        /// <summary>
        /// Holds the cost icon and NextRefMonry; it is hidden while the refresh is free, and
        /// TopRightLable shows the free caption in its place.
        /// </summary>
        private Transform RefMoney;                                                 //下一次刷新金币

        /// <summary>
        /// Added at runtime in OnInit and restarted with left_time each time new times arrive.
        /// </summary>
        private MyScticalTimeBar TimeBar;
        private UILabel gold;                                                       //拥有金币


        private Transform itemShop;                                                 //普通商店界面父类
        private Transform itemBackpack;                                             //商人背包界面父类

        private UISprite backpackItem;                                              //装备背包物品
        private Transform itemTips;                                                 //商品提示
        private Transform bottomGroup;
        private Transform fireFx;
        private Transform selectItem;                                               //选择物品
        private UILabel selectItemName;                                             //选择物品名字
        private UILabel selectItemDes;                                              //选中物品描述
        private UIButton usreItem;                                                  //使用物品按钮
        private Transform selectItemNonius;                                         //选择物品对勾


        /// <summary>
        /// item_bag row for the item whose shop row is being built; CreateShopItem reloads it for
        /// each cloned row and reads the rare and count data from it.
        /// </summary>
        private Dictionary<string, string> itemLine;                                //读表读行


        //随机的商店卖出的物品的数据;读表读内容
        private List<proto.new_message.PbMShopItemInfo> items = new List<proto.new_message.PbMShopItemInfo>();

        //数据类
        private List<MyscrialItem> scrialItems = new List<MyscrialItem>();

        private BoxCollider shopViewPanel;

        /// <summary>
        /// Response passed as the open argument; ChangeButtonFun overwrites its level, so later
        /// reads of Resp.level see the level from the last purchase.
        /// </summary>
        private proto.new_message.s2c_mshop_info_response Resp;  //商店物品的表现

        /// <summary>
        /// Requests the Mystical_storeUI_1 prefab from the ui.ab bundle with onLoadRes as the
        /// callback; widget lookups happen later in fillContent, not here.
        /// </summary>
        public override void Open(UIData uidata, object data = null)
        {
            base.Open(uidata, data);
            AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Mystical_storeUI_1");

        }


        protected override void fillContent()
        {
            // Resp has to be set first, because SetUpTime, OnInit and ShowKey all read from it.
            Resp = GetArgData<proto.new_message.s2c_mshop_info_response>();
            items = Resp.item.item;
            SetUpTime();
            OnInit();
        }

        protected override void afterFillContent()
        {
            // Rows and the bar are built only after fillContent has found shopGrid, shopItem,
            // MerchantExp and Exp; UpExp replaces the plain exp text that ShowKey put on Exp with
            // the exp/next form.
            RefShopItems(items);

            UpExp();
        }

        //记录本地登陆时间
        void SetUpTime()
        {
            // Stores the absolute moment of the next refresh as a string under the MYSTICALSTORE
            // key, e.g. a current value of 1000 plus left_time 3600 stores "4600". It is written
            // only when the panel is filled, not on later notifications.
            long now = DateTimeUtil.NowtoUTP() + Resp.left_time;
            PlayerPrefs.SetString("MYSTICALSTORE", now.ToString());
         }


        /// <summary>
        /// Fills the bar with the current exp divided by the requirement that shengmi_level gives
        /// for Resp.level, e.g. exp 150 and a requirement of 600 give slider 0.25 and the text
        /// "150/600". float.Parse throws if the table value is not a number.
        /// </summary>
        public void UpExp()
        {
            NextExp = float.Parse(ConfigMgr.Instance.getValue(Resp.level, "exp", "shengmi_level"));
            CurExp = Resp.exp;
            MerchantExp.value = CurExp / NextExp;
            Exp.text = string.Format("{0}/{1}", Resp.exp, ConfigMgr.Instance.getValue(Resp.level, "exp", "shengmi_level"));
        }


        /// <summary>
        /// Gives the same bar as UpExp, but it also copies the level into Mleveal and prints CurExp
        /// (a float) rather than the raw exp.
        /// </summary>
        void UpExpText()
        {
            Mleveal = Resp.level;
            CurExp = Resp.exp;
            NextExp = float.Parse(ConfigMgr.Instance.getValue(Mleveal, "exp", "shengmi_level"));
            MerchantExp.value = CurExp / NextExp;
            Exp.text = string.Format("{0}/{1}", CurExp, ConfigMgr.Instance.getValue(Mleveal, "exp", "shengmi_level"));
        }

        /// <summary>
        /// Three handlers attach to EventSysteam events and one to EventMgr; removeEventListener
        /// detaches each with the same handler, which the removal needs in order to match.
        /// </summary>
        protected override void addEventListener()
        {

            // The handler receives an item ID, an exp value and a level; ChangeButtonFun greys the
            // matching row and redraws the bar from them.
            EventSysteam.ChangeButton += ChangeButtonFun;
            EventMgr.Instance.AddEventListener<proto.new_message.s2c_mshop_info_ntf>(ECoreEventType.EID_UpdateMystialShop, UpdateMysticalResponse);                //更新神秘商店信息
            //切换新的商城
            EventSysteam.UptateShopUI += UpdateNewShop;

            //购买道具成功后新的Sprite
            EventSysteam.OnAfterMySctical += AfterBuy_ChangeIcon;
   
        }

        protected override void removeEventListener()
        {
            EventSysteam.ChangeButton -= ChangeButtonFun;
            EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_mshop_info_ntf>(ECoreEventType.EID_UpdateMystialShop, UpdateMysticalResponse);                  //更新神秘商店信息

            //切换新的商城
            EventSysteam.UptateShopUI -= UpdateNewShop;

            EventSysteam.OnAfterMySctical -= AfterBuy_ChangeIcon;

            
        }


        /// <summary>
        /// Looks up every widget, gives the refresh button its free or paid look, wires the buttons
        /// and then fills the captions through ShowKey. TopLeftLable1 and RefTime point at the same
        /// Lbl_Time_1 label, as do TopLeftLable_en2 and ShortRefTime.
        /// </summary>
        private void OnInit()
        {

            title = getElement<UILabel>("Top/TopBg/Label");
            RefTime = getElement<UILabel>("TOP_info/Lbl_Time_1");                           //剩余刷新时间
            ShortRefTime = getElement<UILabel>("TOP_info/Lbl_Time_2");                      //利息几小时清零
            itemShop = getElement<Transform>("ShopContent");
            shopItem = getElement<Transform>(itemShop, "Item");
            shopGrid = getElement<UITable>(itemShop, "Darg_panel/ScrollView/GroupGrid");
            shopView = getElement<UIScrollView>(itemShop, "Darg_panel/ScrollView");
            shopViewPanel = getElement<BoxCollider>(itemShop, "Darg_panel/Drag");           //控制拖拽
            Btn_Ref = getElement<UIButton>("TOP_info/Btn_Ref");
            TopLeftLable1 = getElement<UILabel>("TOP_info/Lbl_Time_1");
            TopLeftLable_en2 = getElement<UILabel>("TOP_info/Lbl_Time_2");
            TopRightLable = getElement<UILabel>("TOP_info/Btn_Ref/Lbl");

            // Adds the countdown component at runtime to the Lbl_Time_1 object that TopLeftLable1
            // also uses.
            TimeBar = getElement<Transform>("TOP_info/Lbl_Time_1").gameObject.AddComponent<MyScticalTimeBar>();
            RefMoney = getElement<Transform>("TOP_info/Btn_Ref/Icons");  //刷新花费
            NextRefMonry = getElement<UILabel>(RefMoney, "Lbl_NextPrice");
            TopRightLable_en = getElement<UILabel>("MiddleInfo/Lbl");
            FreeFle = getElement<UISprite>("TOP_info/Btn_Ref");

            // A next refresh cost of 0 gives the free look: a purple button, the stical_store_5
            // caption and a hidden cost group. Otherwise the button is yellow and shows the cost,
            // which turns red when it exceeds the player's gold, e.g. a cost of 50 with 30 gold.
            if (Resp.nextFlushGold == 0)
            {
                FreeFle.spriteName = "Btn_Purple_2";
                 Btn_Ref.normalSprite = "Btn_Purple_2";
                TopRightLable.text = I18N.T("stical_store_5");
                TopRightLable.transform.gameObject.SetActive(true);
                RefMoney.gameObject.SetActive(false);
            }
            else
            {
                FreeFle.spriteName = "Btn_Yellow_2";
                Btn_Ref.normalSprite = "Btn_Yellow_2";
                NextRefMonry.text = Resp.nextFlushGold.ToString();
                if (Resp.nextFlushGold > DataMgr.Instance.UserData.Gold)
                {
                    NextRefMonry.color = Color.red;
                }
            }



            // Clicking refresh sends the flush request; its reply handler MyScialshpoStore updates
            // only the cost and the button skin.
            SetButtonClickEvent(Btn_Ref, SendUpdate);

            //帮助键
            Help1 = getElement<UIButton>("TOP_info/Help1");
            // pressed is passed straight through, so ExplainTips receives both the press and the
            // release of the help button.
            SetButtonPressEvent(Help1.gameObject, (go, pressed) =>
            {

                UIMgr.Instance.ExplainTips(I18N.T("stical_store_9"), pressed, new Vector2(220, 400));

            });


            Help2 = getElement<UIButton>("MiddleInfo/Help2");
            SetButtonPressEvent(Help2.gameObject, (go, pressed) =>
            {
                UIMgr.Instance.ExplainTips(I18N.T("stical_store_10"), pressed, new Vector2(220, 200));
            });


            UIButton Ret = getElement<UIButton>("Top/Btn_Return");

            MerchantExp = getElement<UISlider>("MiddleInfo/Fore");
            Exp = getElement<UILabel>("MiddleInfo/Fore/Text");

            // The return button only closes this panel.
            Ret.onClick.Add(new EventDelegate(() => { Close(); }));

            // Must come last, because ShowKey writes to title, TopLeftLable1, TopLeftLable_en2,
            // TopRightLable_en, Exp and TimeBar, all of which are assigned above.
            ShowKey();

        }

        //显示多语言
        private void ShowKey()
        {

            // These two captions use the Lbl_Time1 and Lbl_Time2 objects, which are different from
            // the Lbl_Time_1 and Lbl_Time_2 countdown labels.
            UILabel Lbl_task2 = getElement<UILabel>(("TOP_info/Lbl_Time1"));
            Lbl_task2.text = I18N.T("stical_store_2");
            UILabel Lbl_task3 = getElement<UILabel>(("TOP_info/Lbl_Time2"));
            Lbl_task3.text = I18N.T("stical_store_3");

            title.text = I18N.T("stical_store_1");



            TopLeftLable1.text = UIUsefulTool.FormatTimeStr(Resp.left_time);
           
            TopLeftLable_en2.text = UIUsefulTool.FormatTimeStr(Resp.reduce_time);
            TopRightLable_en.text = string.Format(I18N.T("stical_store_4"), Resp.level);

            // Temporary exp text with group separators for the current culture, e.g. 12345 can
            // show as 12,345; afterFillContent replaces it with the exp/next form.
            Exp.text = Resp.exp.ToString("N0");

            // Starts the countdown with left_time passed as both of the first two arguments.
            TimeBar.CreatTimeInfo(Resp.left_time, Resp.left_time, true);

        }

        #region  刷新本商店

        /// <summary>
        /// Sends an empty flush request and names MyScialshpoStore as the reply callback.
        /// </summary>
        void SendUpdate()
        {

            proto.new_message.c2s_flush_mshop_request req = new proto.new_message.c2s_flush_mshop_request();
            byte[] msg = Serialize.GetProtocolBuffer<proto.new_message.c2s_flush_mshop_request>(req);
            NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_flush_mshop_request, msg, MyScialshpoStore);
        }


        void MyScialshpoStore(byte[] msg)
        {
           proto.new_message.s2c_flush_mshop_response res = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_flush_mshop_response>(msg);

            // On error_id 0 it shows the returned next cost and switches to the yellow paid look;
            // the rows are not rebuilt here. Any other id opens the server error dialog.
            if (res.error_id == 0)
            {
                NextRefMonry.text = res.nextFlushGold.ToString();
                if (res.nextFlushGold > DataMgr.Instance.UserData.Gold)
                {
                    NextRefMonry.color = Color.red;
                }
                FreeFle.spriteName = "Btn_Yellow_2";
                 Btn_Ref.normalSprite = "Btn_Yellow_2";
            }
            else
            {
                //弹出错误通知
                UIMgr.Instance.PopupServerErrorDialog(null, res.error_id);
            }
        }

        //消失神秘商店图标
       

        private void AfterBuy_ChangeIcon()
        {
            // Finds the store marker in the scene tag layer by path and hides it; if the marker is
            // not there, nothing happens.
            Transform ShopOfSticalIcon = UIMgr.Instance.SceneTagRoot.Find("CityLvTag/MySticalIcon1");
            if (ShopOfSticalIcon)
            {
                ShopOfSticalIcon.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Converts the server list and rebuilds every row; called on open, after UpdateNewShop,
        /// and on notifications with event 1.
        /// </summary>
        void RefShopItems(List<proto.new_message.PbMShopItemInfo> items)
        {

            scrialItems.Clear();
            // ToList hands Turn a new list, so the conversion does not touch items itself.
            scrialItems = Turn(items.ToList());//转化数据
            CreateShopItem(scrialItems);    //用list填充
        }
        #endregion

        /// <summary>
        /// 更新新的商店
        /// </summary>
        public void UpdateNewShop()
        {

            // Requests the full store info again; it runs when EventSysteam.UptateShopUI is
            // raised, and the reply goes to UpNewShop.
            proto.new_message.c2s_mshop_info_request req = new proto.new_message.c2s_mshop_info_request();
            byte[] msg = Serialize.GetProtocolBuffer<proto.new_message.c2s_mshop_info_request>(req);
            NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.message_id.MSG_ID_mshop_info_request, msg, UpNewShop);
        }

        void UpNewShop(byte[] msg)
        {
            proto.new_message.s2c_mshop_info_response res = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_mshop_info_response>(msg);


            items = res.item.item;
            // An empty list leaves the rows and countdowns as they were, although items already
            // points to the new empty list.
            if (items.Count > 0)
            {
                TopLeftLable1.text = UIUsefulTool.FormatTimeStr(res.left_time);
                TopLeftLable_en2.text=UIUsefulTool.FormatTimeStr(res.reduce_time);
                TimeBar.CreatTimeInfo(res.left_time, res.left_time,true);
                RefShopItems(items);

            }
        }


        //Old数据转换为New数据
        List<MyscrialItem> Turn(List<proto.new_message.PbMShopItemInfo> items)
        {

            // Builds one MyscrialItem per entry in the same order, casting item_id to int; an
            // empty input gives an empty list.
            List<MyscrialItem> myScrial = new List<MyscrialItem>();

            myScrial.Clear();

            if (items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    proto.new_message.PbMShopItemInfo proto = items[i];
                    MyscrialItem item = new MyscrialItem((int)proto.item_id, proto.old_price, proto.cur_price, proto.price_type, proto.price_level, proto.state);
                    myScrial.Add(item);
                }
            }
            return myScrial;
        }
        #region//构建神秘商店物品item信息 

       void CreateShopItem(List<MyscrialItem> items)
        {

            // Clears the grid at once so childCount starts at zero; the childCount<=i test then
            // holds on every pass, and a fresh row is cloned from the shopItem template for each
            // item in list order.
            UnityEngineExtends.RemoveAllChildImmediate(shopGrid.transform);

            int SlodCounts = 0;

            for (int i = 0; i < items.Count; i++)
            {
                if (shopGrid.transform.childCount<=i)
                {
                    Transform shopTransform = UnityEngineExtends.InstantiateObj(shopItem);
                    // itemLine is loaded here, so the rare value and count data read below come
                    // from the line of the item whose row was just cloned.
                    itemLine = ConfigMgr.Instance.getLine(items[i].rItemID, "item_bag");
                    shopTransform.SetParent(shopGrid.transform, false);
                }
                Transform shopTransform2 = shopGrid.transform.GetChild(i);
                UILabel discount_label = getElement<UILabel>(shopTransform2, "zhekou/Lbl");
                UISprite shopIconbox = getElement<UISprite>(shopTransform2, "Icon/Iconbox");
                // The quality frame sprite comes from the item's rare column through Utils.GetQ.
                shopIconbox.spriteName = Utils.GetQ(itemLine["rare"]);                                   //品阶

                UISprite icon = getElement<UISprite>(shopTransform2, "Icon");
                icon.spriteName = items[i].iconName;             //图标

                Utils.CreateItemCount(shopIconbox, itemLine);  //检测数量
                Transform shopIcon = icon.transform;

                UISprite discount = getElement<UISprite>(shopTransform2, "zhekou");
                // The discount badge uses the sprite SM_ plus price_level, e.g. level 3 gives
                // SM_3.
                discount.spriteName = items[i].rare;                        //打折信息

                UILabel NowPrice = getElement<UILabel>(shopTransform2, "Btn/Icons/Prices/Lbl_NowPrice");
                NowPrice.text = items[i].Cur_Price.ToString("N0");

                UILabel OldPrice = getElement<UILabel>(shopTransform2, "Btn/Icons/Prices/Lbl_OldPrice");
                OldPrice.text = items[i].Old_Price.ToString("N0");
                Transform Btn_Icon = getElement<Transform>(shopTransform2, "Btn/Icons");

                UILabel itemName = getElement<UILabel>(shopTransform2, "Lbl_name");
                itemName.text = items[i].rWordValue;

                // Names longer than 16 characters are cut to 16 and followed by "...", so a
                // 20-character name shows as 19 characters.
                if (itemName.text.Length > 16)
                {
                    itemName.text = itemName.text.Substring(0, 16) + "...";
                }



                UIButton shopBtn = getElement<UIButton>(shopTransform2, "Btn");
                UILabel shopBtnLabel = getElement<UILabel>(shopTransform2, "Btn/Lbl");

                UISprite Icons = getElement<UISprite>(shopTransform2, "Btn/Icons/Icon");
                Icons.spriteName = items[i].PriceIcon;

                UISprite shopBtnSprite = getElement<UISprite>(shopTransform2, "Btn");
                Transform SlodIcon = getElement<Transform>(shopTransform2, "Btn/Icons/Prices");
                Transform DiCount = getElement<Transform>(shopTransform2, "zhekou");

                // Declared inside the loop, like the locals in the state 0 case, so each click
                // closure captures this row's values and not the last row's.
                var ItemInfo = items[i];


                if (items[i].Cur_Price == 0)
                {
                    SlodCounts = SlodCounts + 1;
                }

                // state picks the row look: 1 gives a disabled, blackened row and 0 a buyable row.
                // Any other value leaves the cloned template as it is, apart from the fields set
                // above.
                switch (items[i].state)
                {

                    case 1:

                        shopBtn.isEnabled = false;
                        Btn_Icon.gameObject.SetActive(false);
                        // A zero-price disabled row shows stical_store_8 and hides the discount
                        // badge; a priced one ends up with stical_store_6.
                        if (items[i].Cur_Price == 0) //价格问0
                        {
                            shopBtnLabel.text = I18N.T("stical_store_8");//已购买
                            DiCount.gameObject.SetActive(false);
                        }
                        else
                        {
                            // With price_level 0 the badge and price group are hidden and the
                            // label briefly gets the price, but the assignment after this if/else
                            // overwrites that text with stical_store_6.
                            if (ItemInfo.price_level == 0)
                            {
                                DiCount.gameObject.SetActive(false);
                                SlodIcon.gameObject.SetActive(false);
                                shopBtnLabel.text = ItemInfo.Cur_Price.ToString();
                                shopBtnLabel.transform.gameObject.SetActive(true);
                                shopBtnLabel.transform.localPosition = new Vector3(6, 0, 0);
                            }
                            else
                            {
                                // The badge label shows 100 minus the table percent, e.g. a
                                // percent of 70 displays "-30%"; int.Parse throws if the value is
                                // not an integer.
                                string discountStr = ConfigMgr.Instance.getValue(items[i].price_level, "percent", "shengmi_reduction");   //折扣
                                Log.E("折扣幅度{0}", discountStr);
                                int discountInt = 100 - int.Parse(discountStr);
                                discount_label.text = string.Format("-{0}%", discountInt);
                                discount_label.color = Color.green;

                            }
                            shopBtnLabel.text = I18N.T("stical_store_6");      //已售罄

                        }

                        shopBtnLabel.fontSize = 20;
                        shopBtnLabel.transform.gameObject.SetActive(true);

                        // GetComponentsInChildren includes the row root but only active objects by
                        // default, so sprites hidden above keep their color.
                        UISprite[] childColor = shopTransform2.gameObject.GetComponentsInChildren<UISprite>();
                        foreach (UISprite p in childColor)
                        {
                            p.color = Color.black;
                        }

                        // ResizeFreely lets the label grow to fit the status text instead of
                        // clipping it.
                        shopBtnLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
                        break;

                    case 0:
                        ItemInfo = items[i];

                        // Renaming the row to the item ID lets ChangeButtonFun find it after a
                        // purchase; rows with state 1 keep their cloned name and are never
                        // matched.
                        shopTransform2.name = items[i].rItemID.ToString();//用按钮名字存储商店商品的ID；索引
                        int itemId = items[i].rItemID;
                        int Price = items[i].Cur_Price;
                        string type = items[i].PriceIcon;
                        int PriceType = items[i].price_type;

                        // Zero-price buyable items skip the popup: a click sends
                        // BuyMyStical_Request for this ID at once, and it hides the talk bubble on
                        // the scene marker if the bubble exists.
                        if (items[i].Cur_Price == 0)//售罄
                        {
                            DiCount.gameObject.SetActive(false);
                            Btn_Icon.gameObject.SetActive(false);
                            shopBtnLabel.text = I18N.T("stical_store_7");
                            shopBtnLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
                            shopBtnLabel.transform.gameObject.SetActive(true);
                            shopBtnLabel.transform.localPosition = new Vector3(0, 0, 0);
                            shopBtnSprite.spriteName = "Btn_Purple_2";
                             shopBtn.normalSprite = "Btn_Purple_2";
                            UIEventListener.Get(shopBtn).onClick = () =>
                            {
                                ItemMgr.Instance.BuyMyStical_Request(ItemInfo.rItemID);
                                Transform talkView = UIMgr.Instance.SceneTagRoot.Find("CityLvTag/MySticalIcon1/Mid/Talks");
                                if (talkView)
                                {
                                    talkView.gameObject.SetActive(false);
                                }
                            };
                        }
                        else
                        {
                            // Same layout as the undiscounted disabled row, but with font size 18
                            // and the price left on the label.
                            if (ItemInfo.price_level == 0)
                            {
                                DiCount.gameObject.SetActive(false);
                                SlodIcon.gameObject.SetActive(false);
                                shopBtnLabel.text = ItemInfo.Cur_Price.ToString();
                                shopBtnLabel.transform.gameObject.SetActive(true);
                                shopBtnLabel.transform.localPosition = new Vector3(6, 0, 0);
                                shopBtnLabel.fontSize = 18;
                            }
                            else
                            {
                                string discountStr = ConfigMgr.Instance.getValue(items[i].price_level, "percent", "shengmi_reduction");   //折扣
                                int discountInt = 100 - int.Parse(discountStr);
                                discount_label.text = string.Format("-{0}%", discountInt);

                            }



                            // Priced items open the buy popup with this row's ID, price, price
                            // type and icon, plus the clicked button's screen position for placing
                            // the popup.
                            UIEventListener.Get(shopBtn).onClickTransform = go =>
                            {
                                UIMysticalStoreItemPop.ItemPos itemInfo = new UIMysticalStoreItemPop.ItemPos()
                                {
                                    itemId = itemId,
                                    itemPos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position),
                                    CurPrice = Price,
                                    Price_type = PriceType,
                                    Price_icon = type,
                                };

                                UIMgr.Instance.OpenWithObj(EUIPage.UI_BuyMysticalPoP, itemInfo);

                            };
                        }

                        // Only priced items whose price_type is not 6 get the green skin.
                        // MyscrialItem turns type 0 into 6, so both of those keep the skin they
                        // already had.
                        if (items[i].price_type != 6 && items[i].Cur_Price != 0)
                        {
                            shopBtnSprite.spriteName = "Btn_Green_2";
                             shopBtn.normalSprite = "Btn_Green_2";
                        }
                        break;
                }

                string tips = string.Empty;
                // The tooltip text is the name and description on two lines; the press and drag
                // handlers below capture it.
                tips = string.Format("{0}\n{1}", items[i].rWordValue, items[i].des);

                UIEventListener.Get(shopIcon).onPress = delegate(GameObject go, bool state)
                {
              

                    Vector2 tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera,go.transform.position);
                    // Moves the tooltip in from the icon: to the right by 105 when left of centre,
                    // otherwise to the left by 110, and always up by 35; e.g. x -200 becomes -95
                    // and x 150 becomes 40.
                    tipsPostion.x = tipsPostion.x < 0f ? tipsPostion.x + 105f : tipsPostion.x - 110f;
                    tipsPostion.y += 35;
                    UIMgr.Instance.ExplainTips(tips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero, false);
                };

                UIEventListener.Get(icon).onDrag = delegate(Transform go, Vector2 ve)
                {
                    // A drag of at least 2 units on either axis hides the tooltip once the finger
                    // moves.
                    if (Mathf.Abs(ve.x) >= 2f || Mathf.Abs(ve.y) >= 2f)
                    {
                        if (tips != string.Empty)
                        {
                            UIMgr.Instance.ExplainTips(tips, false, Vector2.zero, TipDirection.Bottom2Top, true, Vector2.zero, true);
                        }
                    }
                };

            }


            // Repositions the table after a 0.025 delay rather than at once, when the newly added
            // rows are in place; the shopGrid check skips this if the grid has been destroyed in
            // the meantime.
            TimerMgr.Instance.AddTimer(() =>
            {
                if (shopGrid)
                {
                    shopGrid.Reposition();
                }
                return false;
            }, 0.025f);
        }


        #endregion


        /// <summary>
        /// 成功购买改变按钮
        /// </summary>
        void ChangeButtonFun(int Id, int cur, int lv)
        {
            // Rows are matched by the item ID stored in their names; every match is greyed, tinted
            // black and disabled, and then the bar is redrawn from the values passed in.
            string name = Id.ToString();

            for (int i = 0; i < shopGrid.transform.childCount; i++)
            {
                if (shopGrid.transform.GetChild(i).name == name)
                {
                    Transform itemBut = shopGrid.transform.GetChild(i);
                    UIButton shopBtn = getElement<UIButton>(itemBut, "Btn");
                    UISprite shopBtnSprite = getElement<UISprite>(itemBut, "Btn");
                    shopBtnSprite.spriteName = "Btn_Yellow_2";
                    UILabel shopBtnLabel = getElement<UILabel>(itemBut, "Btn/Lbl");
                    Transform SlodIcon = getElement<Transform>(itemBut, "Btn/Icons");
                    SlodIcon.gameObject.SetActive(false);
                    // A row that showed stical_store_7, the zero-price caption, becomes
                    // stical_store_8, and any other row becomes stical_store_6. The test compares
                    // the current localized text, so it relies on the language being the same as
                    // when the row was built.
                    if (shopBtnLabel.text == I18N.T("stical_store_7"))
                    {
                        shopBtnLabel.text = I18N.T("stical_store_8");//已购买
                    }
                    else
                    {
                        shopBtnLabel.text = I18N.T("stical_store_6");//已售罄
                    }
                    shopBtnLabel.transform.gameObject.SetActive(true);
                    shopBtnLabel.fontSize = 20;
                    shopBtnLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
                    shopBtn.isEnabled = false;
                    UISprite[] childColor = itemBut.gameObject.GetComponentsInChildren<UISprite>();
                    foreach (UISprite p in childColor)
                    {
                        p.color = Color.black;
                    }

                }
            }

            CurExp = cur;
            // Writes the new level back into Resp so later reads use it, e.g. cur 40 at a level
            // needing 200 gives slider 0.2 and the text "40/200".
            Resp.level = lv;
            NextExp = float.Parse(ConfigMgr.Instance.getValue(Resp.level, "exp", "shengmi_level"));
            TopRightLable_en.text = string.Format(I18N.T("stical_store_4"), Resp.level);
            MerchantExp.value = CurExp / NextExp;
            Exp.text = string.Format("{0}/{1}", CurExp, ConfigMgr.Instance.getValue(Resp.level, "exp", "shengmi_level"));

        }


        //神秘商店通知时间
        private void UpdateMysticalResponse(CoreEvent<proto.new_message.s2c_mshop_info_ntf> mshop_info_ntf)
        {
            // A notification without data is ignored.
            if (mshop_info_ntf.Data != null)
            {

                proto.new_message.s2c_mshop_info_ntf mshop_info_ntfs = mshop_info_ntf.Data;

                float time = Convert.ToSingle(mshop_info_ntfs.left_time);
                left_time = mshop_info_ntfs.left_time;
                reduce_time = mshop_info_ntfs.reduce_time;
                TopLeftLable1.text = UIUsefulTool.FormatTimeStr(left_time);
                TimeBar.CreatTimeInfo(left_time, left_time, true);
                TopLeftLable_en2.text = UIUsefulTool.FormatTimeStr(reduce_time);

                Mleveal = mshop_info_ntfs.level;
                CurExp = mshop_info_ntfs.exp;
                NextExp = float.Parse(ConfigMgr.Instance.getValue(Mleveal, "exp", "shengmi_level"));
                MerchantExp.value = CurExp / NextExp;
                Exp.text = string.Format("{0}/{1}", CurExp, ConfigMgr.Instance.getValue(Mleveal, "exp", "shengmi_level"));
              
                
                UserCastleInfo castleData = DataMgr.CurCastleInfo;

                // Every notification first resets the refresh button to the paid look with the new
                // cost, and only event 1 can switch it back to free. Other event values keep that
                // reset and leave the rows unchanged.
                NextRefMonry.text = mshop_info_ntfs.nextFlushGold.ToString();
                TopRightLable.transform.gameObject.SetActive(false);
                RefMoney.gameObject.SetActive(true);
                FreeFle.spriteName = "Btn_Yellow_2";
                Btn_Ref.normalSprite = "Btn_Yellow_2";
                Log.E("刷新按钮背景色{0}", FreeFle.spriteName);


                #region//神秘商店通知信息
                    // Event 0 only logs, after the times, bar and button have already been updated
                    // above.
                    if (mshop_info_ntfs.@event == 0)
                    {
                        Log.ETag("神秘商店", "通知事件类型{0}", 0);
                    }
                    else if (mshop_info_ntfs.@event == 1)
                    {


                        if (mshop_info_ntfs.nextFlushGold == 0)
                        {
                            FreeFle.spriteName = "Btn_Purple_2";
                            Btn_Ref.normalSprite = "Btn_Purple_2";
                            Log.E("刷新按钮背景色{0}",FreeFle.spriteName);
                            TopRightLable.text = I18N.T("stical_store_5");
                            TopRightLable.transform.gameObject.SetActive(true);
                            RefMoney.gameObject.SetActive(false);
                        }
                        else if (mshop_info_ntfs.nextFlushGold > 0)
                        {
                            FreeFle.spriteName = "Btn_Yellow_2";
                            Btn_Ref.normalSprite = "Btn_Yellow_2";
                        }

                        // The cost turns red when it exceeds the player's gold; a free refresh,
                        // with cost 0, is never marked.
                        if (mshop_info_ntfs.nextFlushGold > DataMgr.Instance.UserData.Gold)
                        {
                            NextRefMonry.color = Color.red;
                        }


                        //重新生成商店商品
                        Log.ETag("神秘商店", "通知事件类型{0}再次刷新商品", 0);
                        // items is cleared, then replaced by the notification's list, and all rows
                        // are rebuilt from it.
                        items.Clear();

                        items =mshop_info_ntfs.item.item;

                        RefShopItems(items);
                    }


                #endregion

            }

        }


        /// <summary>
        /// Disables refresh when the given amount exceeds the player's gold, e.g. 100 against 80
        /// gold; it never enables the button again.
        /// </summary>
        void CheckGold(int Curgold)
        {
            if (Curgold > DataMgr.Instance.UserData.Gold)
            {
                Btn_Ref.isEnabled = false;
            }
        }


}
/// <summary>
/// Display data for one store row; the constructor resolves every table lookup up front, so row
/// building only reads fields.
/// </summary>
public class MyscrialItem
    {

        public int rItemID;

        public int rItemCount;

        public string rWordValue;

        public string iconName;

        public string rare;

        public string des;

        public int Old_Price;

        public int Cur_Price;

        public int price_type;

        public int price_level;

        //查看是否购买过
        public int state;

       public  string PriceIcon;

        public MyscrialItem(int id,int OldP, int CueP, int type, int DicLv,int State)
        {
            rItemID = id;   // 物品id
            Old_Price = OldP;                                      // 原价
            Cur_Price = CueP;                                         // 现价
            price_level = DicLv;                                        //折扣
            state = State;
            this.iconName = ConfigMgr.Instance.getValue(id, "icon", "item_bag");                        //图标
            // The localized name template is filled with the item's lv value as {0}.
            this.rWordValue = string.Format(I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "item_bag")), ConfigMgr.Instance.getValue(id, "lv", "item_bag"));            //名字
            des = I18N.T(ConfigMgr.Instance.getValue(id, "key_description", "item_bag"));
            // A price type of 0 is replaced by 6 before use, so both price_type and PriceIcon are
            // based on 6.
            if (type == 0)
            {
                type = 6;
            }
            // Named "rare", but it holds the discount badge sprite built from the discount level,
            // not the item's quality.
            rare = string.Format("SM_{0}", DicLv);                        //品质
            // PriceIcon is the icon of the item_bag entry whose id equals the price type, that is,
            // the item spent to buy this one.
            PriceIcon = ConfigMgr.Instance.getValue(type, "icon", "item_bag");
            price_type = type;                                       //购买道具需要花费的道具          
        }
    }

/// <summary>
/// Help panel that finds six labels and fills them with fixed localized help text; it has no events
/// and no data.
/// </summary>
public class UIOfficeGuideExplain : UIBase
    {
        readonly string UIAssetName = "Office_Guide_ExplainUI";

        UILabel title;
        UILabel title1;
        UILabel title2;
        UILabel topDesc;
        UILabel desc1;
        UILabel desc2;
        
        protected override void addEventListener()
        {
        }

        /// <summary>
        /// Back navigation and the title back button both end in Close.
        /// </summary>
        public override void ClickReturnBack()
        {
            OnClosePanel();
        }

        /// <summary>
        /// Only finds the labels; handleLanguage writes to them, so it has to run after this.
        /// </summary>
        protected override void fillContent()
        {
            Transform grid = getChild("Detial_Grid/DetialPanel/Grid");
            title = getElement<UILabel>("Title/lbl_Title");

            title1 = getElement<UILabel>(grid, "Info_Title_1/Title_Label");
            title2 = getElement<UILabel>(grid, "Info_Title_2/Title_Label");
            topDesc = getElement<UILabel>(grid, "upper/Label");
            desc1 = getElement<UILabel>(grid, "Info_Title_1/Label");
            desc2 = getElement<UILabel>(grid, "Info_Title_2/Label");
        }

        /// <summary>
        /// Wires the back button and fills each label from one help_guanzhi key.
        /// </summary>
        protected override void handleLanguage()
        {
            UIButton returnButton = getChild("Title/btn_Back").GetComponent<UIButton>();
            SetButtonClickEvent(returnButton, OnClosePanel);

            title.text = I18N.T("help_guanzhi_01");
            topDesc.text = I18N.T("help_guanzhi_02");
            title1.text = I18N.T("help_guanzhi_03");
            desc1.text = I18N.T("help_guanzhi_04");
            title2.text = I18N.T("help_guanzhi_05");
            desc2.text = I18N.T("help_guanzhi_06");
        }

        protected override void removeEventListener()
        {
        }

        protected override void afterFillContent()
        {

        }

        /// <summary>
        /// Requests the Office_Guide_ExplainUI prefab from the ui.ab bundle with onLoadRes as the
        /// callback.
        /// </summary>
        public override void Open(UIData uidata, object data = null)
        {
            base.Open(uidata, data);
            AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
        }

        private void OnClosePanel()
        {
            Close();
        }
    }
