/*
 * Shows two timed reward boxes, a gold box that grants an item and a magic box that grants a card,
 * using state held by TickMgr. addEventListener hooks four TickMgr events: the two tick handlers
 * refresh each box's countdown label and progress slider, and the two Over handlers switch a box
 * to its ready look. handleLanguage sets the static texts and then draws each box once, through
 * either its Over or its Tick handler depending on whether left_time is zero. Clicking a box shows
 * a not-ready notice or requests opening it, and OpenMagicBoxResp passes the reward to the pop-up
 * window and asks for fresh box info.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIDragonGift : UIBase
{
   /// <summary>
   /// Prefab name that Open loads from the "ui.ab" bundle.
   /// </summary>
   readonly string UIAssetName = "Dragon_gifttUI";
    public UIDragonGift() { }

    UILabel lblTitle, lblTitle1, lblTitle2, lblDesc1, lblDesc2, lblNext1, lblNext2, lblTime1, lblTime2, lblItemName;
    Transform _item2;
    UISprite spr, box, kuang;
    UICardsItem _card;
    Transform _help1, _help2;
    UISlider _sliderGold,_sliderMagic;
    Transform _magicEffect;

    #region 事件函数

    protected override void addEventListener()
    {
        // One DragonGiftTick event drives both tick handlers, so every tick refreshes both boxes;
        // removeEventListener must detach these same four handlers.
        TickMgr.Instance.DragonGiftTick += DragonGoldTick;
        TickMgr.Instance.DragonGiftTick += DragonMagicTick;
        TickMgr.Instance.DragonGoldOver += DragonGoldOver;
        TickMgr.Instance.DragonMagicOver += DragonMagicOver;
    }
    public override void ClickReturnBack()
    {
        // The back action does nothing unless IsMax() is true.
        if (!IsMax()) return;

        CloseWindow();
    }
    protected override void fillContent()
    {

        UIEventListener.Get(getChild("Top/btn_Return")).onClick = CloseWindow;

        lblTitle = getElement<UILabel>("Top/lbl_Title");
        lblTitle1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Tab_bg/lbl_Name");
        lblTitle2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Tab_bg2/lbl_Name");
        lblDesc1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/Tips/Label");
        _help1 = getChild("Mid/DragPanel/Panel/Grid/Item/help");
        lblDesc2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item2/Tips/Label");
        _help2 = getChild("Mid/DragPanel/Panel/Grid/Item2/help");
        lblNext1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/NumBar/lbl_name");
        lblNext2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item2/NumBar/lbl_name");
        lblTime1 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/NumBar/lbl_num");
        lblTime2 = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item2/NumBar/lbl_num");
        lblItemName = getElement<UILabel>("Mid/DragPanel/Panel/Grid/Item/HeroPic/lbl_Type");
        _item2 = getChild("Mid/DragPanel/Panel/Grid/Item2");
        spr = getElement<UISprite>("Mid/DragPanel/Panel/Grid/Item/HeroPic");
        box = getElement<UISprite>("Mid/DragPanel/Panel/Grid/Item/HeroPic/BOX");
        kuang = getElement<UISprite>("Mid/DragPanel/Panel/Grid/Item/HeroPic/kuang");
        _sliderGold = getElement<UISlider>("Mid/DragPanel/Panel/Grid/Item/NumBar");
        _sliderMagic = getElement<UISlider>("Mid/DragPanel/Panel/Grid/Item2/NumBar");
        _magicEffect = getChild("Mid/DragPanel/Panel/Grid/Item2/FX_Card");
        // One card clone is made here, given a UICardsItem and placed under Item2 at scale 0.4;
        // both magic-box handlers re-Init this single instance rather than creating new ones.
        var prefab = UnityEngineExtends.InstantiateObj(KindomSceneMgr.Instance.mCardsItem, transform.position, transform.rotation);
        _card = prefab.gameObject.AddComponent<UICardsItem>();
        UIUsefulTool.SetGridChild_noPosition(prefab, _item2, 0.4f, true);
        // Set after the grid call so the card sits 244 units below Item2's origin.
        prefab.transform.localPosition = new Vector3(0, -244, 0);

        // onPress rather than onClick, so the tip shows while held and hides on release through
        // the pressed flag.
        UIEventListener.Get(_help1).onPress = ClickHelp1;
        UIEventListener.Get(_help2).onPress = ClickHelp2;
    }


    private void ClickHelp1(GameObject go, bool pressed)
    {
        UIMgr.Instance.ExplainTips(I18N.T("dragon_gift_8"), pressed, new Vector2(220, 0));
    }
    private void ClickHelp2(GameObject go, bool pressed)
    {
        UIMgr.Instance.ExplainTips(I18N.T("dragon_gift_9"), pressed, new Vector2(220, -300));
    }
    protected override void afterFillContent()
    {
        GuideConstants.Start("3001", 93001);
    }
    /// <summary>
    /// data1 is the item_bag row for the gold reward now shown; t1 and t2 hold the last left_time
    /// read for each box.
    /// </summary>
    Dictionary<string, string> data1;
    int t1, t2;

    /// <summary>
    /// Warns and returns while the box data is missing. While time remains, the slider shows the
    /// elapsed fraction, e.g. total_time 3600 and left_time 900 give 1 - 900/3600 = 0.75; the
    /// total_time check avoids dividing by zero.
    /// </summary>
    void DragonGoldTick()
    {
        if (TickMgr.Instance == null || TickMgr.Instance.dragonGoldBox == null)
        {
            Log.W("UIDragonGift.DragonGoldTick 还没有获取到金币宝箱的相关数据");
            return;
        }

        t1 = TickMgr.Instance.dragonGoldBox.left_time;

        if (t1 > 0)
        {
            lblTime1.text = UIUsefulTool.FormatTimeStr(t1);
            box.gameObject.SetActive(false);
            // box's grandparent is the Item node, so the whole item is clickable; the handler is
            // set again on every tick.
            UIEventListener.Get(box.transform.parent.parent).onClick = ClickItem;

            if (TickMgr.Instance.dragonGoldBox.total_time > 0)
                _sliderGold.value = 1f - t1 * 1f / TickMgr.Instance.dragonGoldBox.total_time;
        }


        // Visuals are rebuilt only when the reward id changes; _itemId starts at 0, so the first
        // nonzero id fills them.
        if (this._itemId != TickMgr.Instance.dragonGoldBox.itemid)
        {
            this._itemId = TickMgr.Instance.dragonGoldBox.itemid;
            data1 = ConfigMgr.Instance.getTable("item_bag")[TickMgr.Instance.dragonGoldBox.itemid.ToString()];
            // Label reads "<name> x<count>".
            lblItemName.text = string.Format("{0} x{1}", I18N.T(data1["key_name"]), TickMgr.Instance.dragonGoldBox.itemcount);
            spr.spriteName = data1["icon"];
            kuang.spriteName = Utils.GetQ(data1["rare"]);
            Utils.CreateItemCount(kuang, data1, data1["rare"], TickMgr.Instance.dragonGoldBox.itemcount);
            Log.W("Gold id={0}", _itemId);
        }
    }
    /// <summary>
    /// Ids of the card and item now shown; they act as change detectors for the tick and Over
    /// handlers.
    /// </summary>
    uint _cardId;
    uint _itemId;
   
    /// <summary>
    /// Same flow as DragonGoldTick, but for the card reward, rebuilding _card whenever the id
    /// changes.
    /// </summary>
    void DragonMagicTick()
    {
        if (TickMgr.Instance == null || TickMgr.Instance.dragonMagicBox == null)
        {
            Log.W("UIDragonGift.DragonMagicTick 还没有获取到魔法宝箱的相关数据");
            return;
        }

        t2 = TickMgr.Instance.dragonMagicBox.left_time;

        if (t2 > 0)
        {
            lblTime2.text = UIUsefulTool.FormatTimeStr(t2);
            _magicEffect.gameObject.SetActive(false);
            UIEventListener.Get(_card).onClick = ClickMagic;

            if (TickMgr.Instance.dragonMagicBox.total_time > 0)
                _sliderMagic.value = 1f - t2 * 1f / TickMgr.Instance.dragonMagicBox.total_time;
        }
        
        if (this._cardId != TickMgr.Instance.dragonMagicBox.itemid)
        {
            this._cardId = TickMgr.Instance.dragonMagicBox.itemid;
            var card = new MagicCard()
            {
                go = _card.transform,
                id = (int)TickMgr.Instance.dragonMagicBox.itemid,
            };

        
            // Config key is id times 1000, e.g. card 12 looks up row 12000 of magic_exp; the
            // attribute is set only when the value is nonempty.
            var att = ConfigMgr.Instance.getValue(card.id * 1000, "change", "magic_exp");
            if (!string.IsNullOrEmpty(att))
            {
                card.Arrtibute = att;
            }
            // Errors while building the card are reported rather than thrown; _cardId is already
            // updated, so the same id is not retried until it changes.
            try
            {
                Log.W("DragonGiftTick id={0}", card.id);
                card.Add_Table_info();
                card.card_State = (int)EMagicPress.Normal;

                _card.Init(card);
            }
            catch (System.Exception err)
            {
                GalveniaSDK.ReportException(err, "DragonMagicTick " + err.Message);
            }
        }
    }

    /// <summary>
    /// Reads dragonGoldBox without a null check, so it needs that data to be loaded.
    /// </summary>
    void DragonGoldOver()
    {
        if (this._itemId != TickMgr.Instance.dragonGoldBox.itemid)
        {
            this._itemId = TickMgr.Instance.dragonGoldBox.itemid;
            data1 = ConfigMgr.Instance.getTable("item_bag")[TickMgr.Instance.dragonGoldBox.itemid.ToString()];
            lblItemName.text = string.Format("{0} x{1}", I18N.T(data1["key_name"]), TickMgr.Instance.dragonGoldBox.itemcount);
            spr.spriteName = data1["icon"];
            kuang.spriteName = Utils.GetQ(data1["rare"]);
            Utils.CreateItemCount(kuang, data1, data1["rare"],  TickMgr.Instance.dragonGoldBox.itemcount);
            Log.W("Gold id={0}", _itemId);
        }

        // Ready state: shows the BOX sprite, fills the slider and keeps the item clickable to open
        // it.
        lblTime1.text = I18N.T("dragon_gift_7");
        box.gameObject.SetActive(true);
        UIEventListener.Get(box.transform.parent.parent).onClick = ClickItem;

        _sliderGold.value = 1;
    }

    /// <summary>
    /// Ready state for the magic box; if the card id changed, the card is rebuilt first.
    /// </summary>
    void DragonMagicOver()
    {
        if (this._cardId != TickMgr.Instance.dragonMagicBox.itemid)
        {
            this._cardId = TickMgr.Instance.dragonMagicBox.itemid;
            var card = new MagicCard()
            {
                go = _card.transform,
                id = (int)TickMgr.Instance.dragonMagicBox.itemid,
            };

            try
            {
                Log.W("DragonGiftTick id={0}", card.id);
                card.Add_Table_info();
                card.card_State = (int)EMagicPress.Normal;

                _card.Init(card);
            }
            catch (System.Exception err)
            {
                GalveniaSDK.ReportException(err, "DragonMagicOver " + err.Message);
            }
        }

        lblTime2.text = I18N.T("dragon_gift_7");

        // The effect is moved under the card and its local transform reset so it overlays the
        // card; render queue 4500 draws it on top.
        _magicEffect.parent = _card.transform;
        _magicEffect.localPosition = Vector3.zero;
        _magicEffect.localScale = Vector3.one;

        _magicEffect.gameObject.SetActive(true);

        _magicEffect.SetMaterialRenderQueue(4500);
        UIEventListener.Get(_card).onClick = ClickMagic;
        _sliderMagic.value = 1;
    }
    protected override void handleLanguage()
    {
        lblTitle.text = I18N.T("dragon_gift_1");
        lblTitle1.text = I18N.T("dragon_gift_2");
        lblTitle2.text = I18N.T("dragon_gift_3");
        lblDesc1.text = I18N.T("dragon_gift_4");
        lblDesc2.text = I18N.T("dragon_gift_5");
        lblNext1.text =I18N.T("dragon_gift_6");
        lblNext2.text = I18N.T("dragon_gift_6");

        // A box counts as ready only when left_time is exactly 0, so a missing box goes through
        // its Tick handler, which only logs.
        bool goldReady = TickMgr.Instance.dragonGoldBox != null && TickMgr.Instance.dragonGoldBox.left_time == 0;
        bool magicReady = TickMgr.Instance.dragonMagicBox != null && TickMgr.Instance.dragonMagicBox.left_time == 0;
        // Each box is drawn once, through either its Over or its Tick handler.
        if (goldReady && magicReady)
        {
            DragonGoldOver();
            DragonMagicOver();
        }
        else if (goldReady)
        {
            DragonGoldOver();
            DragonMagicTick();
        }
        else if (magicReady)
        {
            DragonMagicOver();
            DragonGoldTick();
        }
        else
        {
            DragonGoldTick();
            DragonMagicTick();
        }
    }

    protected override void removeEventListener()
    {
        TickMgr.Instance.DragonGiftTick -= DragonGoldTick;
        TickMgr.Instance.DragonGiftTick -= DragonMagicTick;
        TickMgr.Instance.DragonGoldOver -= DragonGoldOver;
        TickMgr.Instance.DragonMagicOver -= DragonMagicOver;
    }
    #endregion

    #region open
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", this.UIAssetName);
    }
    #endregion

    /// <summary>
    /// Reads left_time when clicked, not the cached t1, so the check matches TickMgr's current
    /// state.
    /// </summary>
    void ClickItem()
    {
        if (TickMgr.Instance.dragonGoldBox.left_time > 0)
        {
            UIMgr.Instance.AddMainUINotifyWithCamera(I18N.T("dragon_gift_10"));
        }
        else
        {
            // Both boxes share OpenMagicBoxResp as their reply handler.
            Utils.ReqOpenBox(BoxType.DragonGold, TickMgr.Instance.dragonGoldBox.itemid, OpenMagicBoxResp);
        }
    }

    /// <summary>
    /// error_code 0 means success. Type 5 builds a MagicBoxinfo for the card pop-up, type 4 parses
    /// a JSON item list, and any other type opens nothing but still refreshes box info.
    /// </summary>
    void OpenMagicBoxResp(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_Open_Magic_Box_Response>(msg);
        if (resp.error_code == 0)
        {
            if (resp.type == 5)
            {
                var info = new MagicBoxinfo((int)resp.box_Id, resp.item);

                // Pop-up entry count is the number of cards plus one when a stars entry exists;
                // zero entries logs and returns before the box-info refresh.
                int PopLen = info.magic_cards_id.Count;

                if (info.magic_stars_id != null)
                {
                    //多加一个魔灵石数据
                    PopLen++;
                }
                if (PopLen == 0)
                {
                    Log.W("OpenMagicBoxResp 打开的宝箱竟然里面没有东西?");
                    return;
                }
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Dragon_Gift_Pop, info);
            }
            else if (resp.type == 4)
            {
                var str = resp.item;
                // Expects a JSON array whose entries have "Item" and "Count", and only the first
                // entry is shown, e.g. [{"Item":1001,"Count":5}] gives id "1001" and count 5.
                var item = LitJson.JsonMapper.ToObject(str);
                if (item.Count > 0)
                {
                    var id = item[0]["Item"].ToString();
                    var count = item[0]["Count"].ToString();
                    var itemInfo = ConfigMgr.Instance.getTable("item_bag")[id];
                    var data = new DragPopData() { Cnt = int.Parse(count), Name = I18N.T(itemInfo["key_name"]), Icon = itemInfo["icon"], Quality = itemInfo["rare"] };

                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Dragon_Gift_Pop, data);
                }
                else
                {
                    Log.W("OpenMagicBoxResp 奖励个数为0");
                }
            }

            // Asks for fresh data for all boxes so the timers restart from the server's state.
            TickMgr.Instance.ReqBoxInfo(BoxType.All);
        }
        else
        {
            // Error text key is "error_" plus the code, e.g. code 12 gives "error_12".
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("error_" + resp.error_code));
        }
    }

    void ClickMagic()
    {
        if (TickMgr.Instance.dragonMagicBox.left_time > 0)
        {
            UIMgr.Instance.AddMainUINotifyWithCamera(I18N.T("dragon_gift_10"));
        }
        else
        {
            Utils.ReqOpenBox(BoxType.DragonMagic, TickMgr.Instance.dragonMagicBox.itemid, OpenMagicBoxResp);
        }
    }
    void CloseWindow()
    {
        Close();
    }
}
