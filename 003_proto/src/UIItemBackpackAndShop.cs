/*
 * Runs a two-mode item page: the backpack shows owned items in rows of four with a detail panel
 * that opens under the clicked row, and the shop shows buyable items with price, badges and
 * press-and-hold tooltips. fillContent reads the open mode and category, then sets up a top tab
 * group that switches mode and a bottom tab group that switches category. Every list rebuild
 * passes through Bottom_ToggleChange, which records _currToggle and asks ItemMgr for that category
 * in the current mode. Inventory, gold and use-result events arrive through listeners added and
 * removed in pairs. Once a use request disables _btnUse, it stays disabled until one of those
 * events turns it back on.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIItemBackpackAndShop : UIBase
{
    /// <summary>
    /// Public counter that nothing in this class reads or writes.
    /// </summary>
    public int NewItemCount = 0;
    UILabel _title;
    UILabel _gold;
    Transform _itemShop;
    Transform _itemBackpack;
    UISprite _backpackItem;
    Transform _shopItem;
    private Transform _itemTips;
    private UIGrid _backpackGrid;
    UITable _shopGrid;
    OpenItemType _openType;
    private UIItemMain_ItemType _subItemType;
    private UIScrollView _shopView;
    private UIScrollView _backpackView;
    private Transform _bottomGroup;
    /// <summary>
    /// Bottom category tab whose list is on screen; inventory updates and mode switches rebuild the
    /// list from this toggle.
    /// </summary>
    private UIToggle _currToggle = null;
    /// <summary>
    /// Copy of _currToggle taken when an item is used; only written here.
    /// </summary>
    private UIToggle _userToggle = null;
    private Transform _fireFx;
    /// <summary>
    /// Selection mark of the last clicked backpack cell, used to tell a second click on the same
    /// cell from a click on a new one.
    /// </summary>
    private Transform _selectItem;
    private UILabel _selectItemName;
    private UILabel _selectItemDes;
    private UIButton _btnUse;
    private UIButton _btnMerge;
    private Transform _selectItemNonius;
    private UILabel _useItem;
    private UILabel _merItem;
    /// <summary>
    /// Whether the next click on the last selected cell opens the detail panel; it flips on every
    /// click and is reset to true whenever cells are built.
    /// </summary>
    private bool _isSelectCheckBox;

    /// <summary>
    /// Bottom tab names in category order; _subItemType - 1 indexes this array, so category value 1
    /// selects "Btn_func" and 5 selects "Btn_box".
    /// </summary>
    private readonly string[] _subTabNames = new string[]
    {
        "Btn_func", "Btn_resource", "Btn_speedup", "Btn_war", "Btn_box",
    };

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The page layout comes from the "ItemUI" asset in the "ui.ab" bundle, and onLoadRes is
        // the callback once it is loaded.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "ItemUI");
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        // The same CameraSet event is sent again in Dispose, so the camera is set both when the
        // page appears and when it goes away.
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventDefine.CameraSet, true));
    }


    protected override void afterFillContent()
    {
        // A guide step can leave an item id under UI_ItemMain; it is removed right away so the
        // hand is pointed only once.
        if (DataMgr.Instance.UiGuideArgs.ContainsKey(EUIPage.UI_ItemMain))
        {
            var args = DataMgr.Instance.UiGuideArgs[EUIPage.UI_ItemMain];
            DataMgr.Instance.UiGuideArgs.Remove(EUIPage.UI_ItemMain);

            // Each grid child is a row and each row child is a cell named after its item id, as
            // set in CreateItem, so the id is matched as a string against cell names.
            var areaCount = _backpackGrid.transform.childCount;
            for (int i = 0; i < areaCount; i++)
            {
                var area = _backpackGrid.transform.GetChild(i);
                var cellCount = area.childCount;
                for (int j = 0; j < cellCount; j++)
                {
                    var node = area.GetChild(j);
                    if (node.name == args + string.Empty)
                    {
                        try
                        {
                            // The hand is drawn one depth above the cell so it sits on top of it;
                            // failures here, such as a cell with no UIWidget, are swallowed.
                            var depth = node.GetComponent<UIWidget>().depth;

                            TaskGuideMgr.Instance.GetLargeHandle(LargeGuideHandler.HandleStyle.Trainning,
                                depth + 1, node);
                        }
                        catch
                        {
                            //ignore
                        }
                        // Leaves only the cell loop; the remaining rows are still searched.
                        break;
                    }
                }
            }
        }
    }
    protected override void addEventListener()
    {
        // Both PackStatusChange and the UsemFailure event re-enable the use button that UseItem
        // disables.
        EventMgr.Instance.AddEventListener<int>(EventDefine.PackStatusChange, ConnectLogic);
        EventMgr.Instance.AddEventListener<List<ItemMgr.ItemStrByItemUse>>(EventDefine.ShowBagUseResponse,
            ShowItemUseResponse);
        EventSysteam.UpdateUserGold += UpdateUserGoldFunc;
        EventSysteam.UsemFailure += UsemFailure;
        EventMgr.Instance.AddEventListener<ItemInfoContext>(ECoreEventType.EID_ItemInfoUpdate, OnGemUpdate);
    }

    /// <summary>
    /// Removes exactly the handlers added in addEventListener, so each one runs only while the page
    /// is listening.
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<List<ItemMgr.ItemStrByItemUse>>(EventDefine.ShowBagUseResponse,
            ShowItemUseResponse);
        EventMgr.Instance.RemoveEventListener<int>(EventDefine.PackStatusChange, ConnectLogic);
        EventSysteam.UpdateUserGold -= UpdateUserGoldFunc;
        EventSysteam.UsemFailure -= UsemFailure;
        EventMgr.Instance.RemoveEventListener<ItemInfoContext>(ECoreEventType.EID_ItemInfoUpdate, OnGemUpdate);
    }

    private void OnGemUpdate(CoreEvent<ItemInfoContext> arg)
    {
        // Only backpack inventory changes matter here; other item containers are ignored.
        if (arg.Data.Type != ItemMgr.ItemType.backpack)
            return;

        // Added or removed items rebuild the current tab; changed items take the other branch,
        // which rebuilds it the same way.
        if (arg.Data.DeleteList.Count > 0 || arg.Data.AddList.Count > 0)
        {
            if (_currToggle != null)
            {
                Bottom_ToggleChange(_currToggle);
            }
        }
        else if (arg.Data.ChangeList.Count > 0)
        {
            UpdateBackPackList(arg.Data.ChangeList);
        }

        // Any backpack update counts as the answer to a pending use, so the use button is enabled
        // again even if nothing changed.
        _btnUse.isEnabled = true;
    }

    /// <summary>
    /// Ignores the list it is given and rebuilds the whole current tab.
    /// </summary>
    private void UpdateBackPackList(List<proto.new_message.ItemInfo> items)
    {
        Bottom_ToggleChange(_currToggle);
    }

    protected override void fillContent()
    {
        //page title
        UIButton btn_return = this.getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(btn_return, CloseWindow);
        // BtnCharge is an inherited field and is only looked up here, not wired to a handler.
        BtnCharge = this.getElement<UIButton>("Top/Btn_Charge");
        _title = this.getElement<UILabel>("Top/Bg/lbl_Title");
        _gold = this.getElement<UILabel>("Top/Btn_Charge/Label");

        _itemShop = this.getElement<Transform>("Shopping_MallUI ");
        _itemBackpack = this.getElement<Transform>("Backpack");

        _backpackItem = this.getElement<UISprite>(_itemBackpack, "Item");
        _itemTips = this.getElement<Transform>(_itemBackpack, "Item_look");
        _shopItem = this.getElement<Transform>(_itemShop, "Item");
        _backpackGrid = this.getElement<UIGrid>(_itemBackpack, "Function_panel/Panel/Grid");
        _shopGrid = this.getElement<UITable>(_itemShop, "Function_panel/Panel/Grid");
        _shopView = this.getElement<UIScrollView>(_itemShop, "Function_panel/Panel");
        _backpackView = this.getElement<UIScrollView>(_itemBackpack, "Function_panel/Panel");

        // Row height scales with Constants.Screen_Scale; the detail panel and the grid cell height
        // copy this value below, so a panel inserted into the grid takes up exactly one row slot.
        _backpackItem.height = (int) (Constants.Screen_Scale * _backpackItem.height);

        // Arguments kept by LiveNessController win over the page arguments when their y is
        // non-zero, and they are cleared so they apply to a single opening only.
        var localArgs = GameMgr.Instance.LiveNessController.GetItemMainArgs();

        if (localArgs.y != 0)
        {
            GameMgr.Instance.LiveNessController.ClearItemMainArgs();
        }
        else
        {
            localArgs = GetArgData<Vctor2>();
        }

        // x selects backpack or shop; y is the 1-based category, which must fall in 1 to 5 for the
        // _subTabNames lookup in the tab setup.
        _openType = (OpenItemType) localArgs.x;
        _subItemType = (UIItemMain_ItemType) localArgs.y;

        var tabGroup = this.getElement<Transform>("TabGroup/Top");
        _bottomGroup = this.getElement<Transform>("TabGroup/Bottom");
        _fireFx = this.getElement<Transform>(_itemShop, "UIFX_Particle/huo");
        
        _selectItemName = this.getElement<UILabel>(_itemTips, "Lbl_name");
        _selectItemDes = this.getElement<UILabel>(_itemTips, "Lbl_info");

        _btnUse = this.getElement<UIButton>(_itemTips, "Btn_use");
        _btnMerge = this.getElement<UIButton>(_itemTips, "Btn_merge");
        _selectItemNonius = this.getElement<Transform>(_itemTips, "Icon_nonius");

        // The detail panel is optional in the layout; its height is only matched to the row when
        // it exists.
        if (_itemTips)
        {
            _itemTips.GetComponent<UISprite>().height = _backpackItem.height;
        }

        _backpackGrid.cellHeight = _backpackItem.height;

        // Both tab setups compare toggle names with the category from y and store a match in
        // _currToggle, so they must run after _openType and _subItemType are set.
        CreateTopTabs(tabGroup);

       CreateBottomTabs(_bottomGroup);

       // Puts the shop materials in render queue 4500.
       _itemShop.SetMaterialRenderQueue(4500);
        // Gold is shown with thousands grouping, e.g. 1234567 becomes "1,234,567" under a
        // comma-grouping culture.
        _gold.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);

        // ShowKey also caches the button labels that SelectItem writes, so it must run before any
        // item can be selected.
        ShowKey();
    }

    /// <summary>
    /// Each toggle is tagged with its position among the group's children, and the mode toggle is
    /// switched on by name; Tabs2_OnTabPanelClicked handles clicks.
    /// </summary>
    private void CreateBottomTabs(Transform bottomGroup)
    {
        var ctrls = new UiTabControls();
        ctrls.OnTabPanelClicked += Tabs2_OnTabPanelClicked;
        var toggles = bottomGroup.GetComponentsInChildren<UIToggle>(true);
        for (int i = 0, max = toggles.Length; i < max; i++)
        {
            ctrls.AddTab(toggles[i]).SetTag(i);
            if (_openType == OpenItemType.Backpack &&
                toggles[i].name.Equals("Btn_Item"))
            {
                toggles[i].value = true;
            }
            else if (_openType == OpenItemType.Shop &&
                     toggles[i].name.Equals("Btn_Shop"))
            {
                toggles[i].value = true;
            }

            if (toggles[i].name.Equals(_subTabNames[(int) _subItemType - 1]))
            {
                _currToggle = toggles[i];
            }
        }
    }

    /// <summary>
    /// Same setup as CreateBottomTabs for the mode row; Tabs_OnTabPanelClicked reads the position
    /// tag to pick backpack (0) or shop (1).
    /// </summary>
    private void CreateTopTabs(Transform tabGroup)
    {
        var ctrls = new UiTabControls();
        ctrls.OnTabPanelClicked += Tabs_OnTabPanelClicked;
        var toggles = tabGroup.GetComponentsInChildren<UIToggle>(true);
        for (int i = 0, max = toggles.Length; i < max; i++)
        {
            ctrls.AddTab(toggles[i]).SetTag(i);
            if (_openType == OpenItemType.Backpack &&
                toggles[i].name.Equals("Btn_Item"))
            {
                toggles[i].value = true;
            }
            else if (_openType == OpenItemType.Shop &&
                     toggles[i].name.Equals("Btn_Shop"))
            {
                toggles[i].value = true;
            }

            if (toggles[i].name.Equals(_subTabNames[(int) _subItemType - 1]))
            {
                _currToggle = toggles[i];
            }
        }
    }

    private void CloseWindow()
    {
        // The count of items still marked new is stored before the page closes, under the
        // "newGetItem" key.
        PlayerPrefs.SetInt("newGetItem", ItemMgr.Instance.NewGetItem.Count);

        DataMgr.Instance.CloseSpacePage();
        // Tells the bottom bar to show or hide with the bag button as the argument.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventDefine.BottomShowOrHidden, (int) EButton.BtnBag));
    }

    /// <summary>
    /// Back navigation closes the page like CloseWindow does, but only when IsMax() is true, and it
    /// does not save the new-item count.
    /// </summary>
    public override void ClickReturnBack()
    {
        if (!IsMax())
        {
            return;
        }

        DataMgr.Instance.CloseSpacePage();
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventDefine.BottomShowOrHidden, (int)EButton.BtnBag));
    }


    public override void Dispose()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventDefine.CameraSet, true));
        base.Dispose();
    }

    /// <summary>
    /// Toggles report both switching on and switching off; only the toggle that turned on rebuilds
    /// the list.
    /// </summary>
    private void Tabs2_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        if (args.Toggle.value)
            Bottom_ToggleChange(args.Toggle);
    }

    private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        if (args.Toggle.value)
        {
            int index = args.Panel.GetTag<int>();
            switch (index)
            {
                case 0: //道具背包
                    _itemShop.gameObject.SetActive(false);
                    _itemBackpack.gameObject.SetActive(true);
                    // DOLocalMoveY with duration 0 moves the category row at once: to y -94 in
                    // backpack mode and to y -307 in shop mode.
                    _bottomGroup.DOLocalMoveY(-94, 0);
                    _openType = OpenItemType.Backpack;
                    _title.text = I18N.T("item_info_1");
                    break;
                case 1: //道具商城
                    _itemBackpack.gameObject.SetActive(false);
                    _itemShop.gameObject.SetActive(true);
                    _bottomGroup.DOLocalMoveY(-307, 0);
                    _openType = OpenItemType.Shop;
                    _title.text = I18N.T("item_info_2");
                    break;
            }

            // New-item badges are refreshed after _openType changes, because they are shown only
            // in backpack mode.
            CheckBottomShopNewItem();

            // If the category toggle is already on, the list is rebuilt for the new mode directly;
            // if it is off, it is only switched on, and only one of the two branches can apply.
            if (_currToggle && _currToggle.value)
            {
                Bottom_ToggleChange(_currToggle);
            }

            if (_currToggle && !_currToggle.value)
            {
                _currToggle.value = true;
            }
        }
    }

    private void ShowKey()
    {
        // Each tab has a normal label and a "Btn_All_enable" label, and both get the same
        // localized text so the tab reads the same in either state.
        var top_key1 = this.getElement<UILabel>("TabGroup/Top/Btn_Item/Label");
        var top_key_1 = this.getElement<UILabel>("TabGroup/Top/Btn_Item/Btn_All_enable/Label");

        var top_key2 = this.getElement<UILabel>("TabGroup/Top/Btn_Shop/Label");
        var top_key_2 = this.getElement<UILabel>("TabGroup/Top/Btn_Shop/Btn_All_enable/Label");

        var key1 = this.getElement<UILabel>("TabGroup/Bottom/Btn_func/Btn_func_el/Label");
        var key_1 = this.getElement<UILabel>("TabGroup/Bottom/Btn_func/Btn_func_el/Btn_All_enable/Label");

        var key2 = this.getElement<UILabel>("TabGroup/Bottom/Btn_resource/Btn_resource_el/Label");
        var key_2 = this.getElement<UILabel>("TabGroup/Bottom/Btn_resource/Btn_resource_el/Btn_All_enable/Label");

        var key3 = this.getElement<UILabel>("TabGroup/Bottom/Btn_speedup/Btn_speedup_el/Label");
        var key_3 = this.getElement<UILabel>("TabGroup/Bottom/Btn_speedup/Btn_speedup_el/Btn_All_enable/Label");

        var key4 = this.getElement<UILabel>("TabGroup/Bottom/Btn_war/Btn_war_el/Label");
        var key_4 = this.getElement<UILabel>("TabGroup/Bottom/Btn_war/Btn_war_el/Btn_All_enable/Label");

        var key5 = this.getElement<UILabel>("TabGroup/Bottom/Btn_box/Btn_box_el/Label");
        var key_5 = this.getElement<UILabel>("TabGroup/Bottom/Btn_box/Btn_box_el/Btn_All_enable/Label");

        // Both buttons keep their text in a child named "Lbl_use"; these labels are filled by
        // SelectItem.
        _useItem = this.getElement<UILabel>(_btnUse.transform, "Lbl_use");
        _merItem = this.getElement<UILabel>(_btnMerge.transform, "Lbl_use");

        top_key1.text = I18N.T("item_info_1");
        top_key_1.text = I18N.T("item_info_1");
        top_key2.text = I18N.T("item_info_2");
        top_key_2.text = I18N.T("item_info_2");

        key1.text = I18N.T("item_info_3");
        key_1.text = I18N.T("item_info_3");
        key2.text = I18N.T("item_info_4");
        key_2.text = I18N.T("item_info_4");
        key3.text = I18N.T("item_info_5");
        key_3.text = I18N.T("item_info_5");
        key4.text = I18N.T("item_info_6");
        key_4.text = I18N.T("item_info_6");
        key5.text = I18N.T("item_info_7");
        key_5.text = I18N.T("item_info_7");
    }
    // Update Gold
    private void UpdateUserGoldFunc(int gold)
    {
        // Same N0 grouping as the first gold display in fillContent.
        _gold.text = gold.ToString("N0");
    }


    /// <summary>
    /// Shop category keys are used as bottom tab child names, so each key finds that tab's "newIco"
    /// badge.
    /// </summary>
    private void CheckBottomShopNewItem()
    {
        var table = ItemMgr.Instance.GetShopItems();
        var list = new List<string>(table.Keys);
        for (int i = 0; i < list.Count; i++)
        {
            string mType = list[i];
            var dic = table[mType];

            var newIco = this.getElement<Transform>(_bottomGroup, mType + "/newIco");

            // Every badge is hidden first, so shop mode and categories with no items end up
            // hidden.
            newIco.gameObject.SetActive(false);

            if (_openType != OpenItemType.Backpack)
                continue;

            if(dic == null)
                continue;

            // A category shows its badge when any of its item ids is still in
            // ItemMgr.Instance.NewGetItem; one match is enough.
            var keyList = new List<int>(dic.Keys);
            for (int j = 0; j < keyList.Count; j++)
            {
                int itemId = keyList[j];

                var show = ItemMgr.Instance.NewGetItem.Contains(itemId);

                if (show)
                {
                    newIco.SetActive(true);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Does nothing for a toggle that is off; otherwise it records the toggle as current and maps
    /// its name to a category, with Func_Item for any name not listed.
    /// </summary>
    public void Bottom_ToggleChange(UIToggle go)
    {
        if (go.value)
        {
            _currToggle = go;
            var area = UIItemMain_ItemType.Func_Item;
            switch (go.name)
            {
                case "Btn_func":
                    area = UIItemMain_ItemType.Func_Item;
                    break;
                case "Btn_resource":
                    area = UIItemMain_ItemType.Resource_Item;
                    break;
                case "Btn_speedup":
                    area = UIItemMain_ItemType.Speed_Item;
                    break;
                case "Btn_war":
                    area = UIItemMain_ItemType.War_Item;
                    break;
                case "Btn_box":
                    area = UIItemMain_ItemType.Box_Item;
                    break;
            }
            CreateItem(area);
        }
    }

    private void CreateItem(UIItemMain_ItemType itemType)
    {
        LogUtil.Debug("CreateItem {0}", itemType);
        // Closes any empty-list page left from the previous category before the new list is built.
        DataMgr.Instance.CloseSpacePage();
        // The same category gives owned items in backpack mode and buyable items in shop mode.
        var table = ItemMgr.Instance.GetItems(itemType, _openType);
        switch (_openType)
        {
            case OpenItemType.Backpack:
                CreateBackpackItem(table);
                break;
            case OpenItemType.Shop:
                CreateShopItem(table);
                break;
        }
    }


    private void CreateBackpackItem(Dictionary<int, Dictionary<string, string>> dic)
    {
        // The detail panel may be parented into the grid from an earlier click, so it is hidden
        // and moved back to the page root before the grid's children are destroyed.
        _itemTips.gameObject.SetActive(false);
        _itemTips.SetParent(m_PageUI.transform, false);
        // A null table returns before the grid is cleared, so the previous rows stay on screen.
        if (dic == null)
        {
            return;
        }
        _backpackGrid.transform.RemoveAllChildImmediate();
        if (dic.Count == 0)
        {
            // An empty table still clears the grid and opens the empty-list page under
            // "item_info".
            DataMgr.Instance.whetherOpenSpacePage(dic.Count, "item_info");
        }

        var itemLine = new List<int>(dic.Keys);
        //count the lines
        var itemLineCount = (int) Mathf.Ceil(itemLine.Count*0.25f);

        var row = 0;
        var index = 0;
        while (row < itemLineCount)
        {
            //copy a new line
            var line = _backpackItem.transform.InstantiateObj();
            // index counts items across rows; a missing cell still advances index through the loop
            // step, so that item is skipped and not moved to the next cell.
            for (int j = 0; j < 4 && index < itemLine.Count; j++, index++)
            {
                var mItem = line.GetChild(j);
                if (!mItem)
                {
                    continue;
                }

                // index is passed as the item position and row as the row number; inside
                // CreateItem those parameters are named lineCount and index.
                CreateItem(mItem, itemLine, dic, index, row);
            }

            line.SetParent(_backpackGrid.transform, false);
            row++;
        }


        CheckBottomShopNewItem();

        // Rows are positioned and the scroll view reset only after all rows are parented, so a
        // rebuilt list starts at the top.
        _backpackGrid.Reposition();
        _backpackView.ResetPosition();
    }

    /// <summary>
    /// Fills one backpack cell: lineCount is the item's position in itemLine, and index is the
    /// number of the row that holds the cell.
    /// </summary>
    void CreateItem(Transform mItem, List<int> itemLine, Dictionary<int, Dictionary<string, string>> dic, int lineCount,
        int index)
    {
        mItem.gameObject.SetActive(true);

        var itemDic = dic[itemLine[lineCount]];
        var item = mItem.GetComponent<UISprite>();
        
        item.spriteName = itemDic["icon"];
        var quality = this.getElement<UISprite>(mItem, "Side");
            var itemId = itemLine[lineCount];
        // The rarity frame sprite is set only when "rare" has a value, but the count label is
        // created for every cell.
        if (!string.IsNullOrEmpty(itemDic["rare"]))
        {
            quality.spriteName = Utils.GetQ(itemDic["rare"]);
        }

        Utils.CreateItemCount(quality, itemDic, true, itemId);

        var selectIcon = this.getElement<Transform>(mItem, "Icon_xuanzhong");
        selectIcon.gameObject.SetActive(false);
        // The cell is named after the item id so afterFillContent can find it by name for guide
        // pointing.
        mItem.name = itemId.ToString();
        var getItem = this.getElement<Transform>(mItem, "new");
        getItem.gameObject.SetActive(ItemMgr.Instance.NewGetItem.Contains(itemId));

        // Every build resets the flag, so the first click after a rebuild always opens the panel.
        _isSelectCheckBox = true;

        UIEventListener.Get(mItem).onClickTransform = go =>
        {
            // Clicking a new item removes every copy of its id from NewGetItem, refreshes the
            // category badges and tells the bag button to drop its new mark.
            if (ItemMgr.Instance.NewGetItem.Contains(itemId))
            {
                ItemMgr.Instance.NewGetItem.RemoveAll(x => x == itemId);
                CheckBottomShopNewItem();
                EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(EventDefine.RemoveGetNewItem, EButton.BtnBag));
                Log.I("BagInfo", "Click New get Item -ID {0}", itemId);
            }

            getItem.gameObject.SetActive(false);

            // The panel's pointer moves straight to the clicked cell's x so it points at that
            // column.
            _selectItemNonius.DOLocalMoveX(go.transform.localPosition.x, 0);
            SelectItem(itemDic, itemId);
            _itemTips.SetParent(_backpackGrid.transform, false);
            // Sibling index index + 1 places the panel right after the clicked row; with rows 0, 1
            // and 2, a click in row 1 puts the panel between rows 1 and 2.
            _itemTips.SetSiblingIndex(index + 1);

            _backpackGrid.Reposition();

            //底部碰撞判断
            if (_itemTips.localPosition.y < _backpackView.panel.clipOffset.y - 531f)
            {
                Vector2 value = new Vector2(0, -531f - _itemTips.localPosition.y);
                SpringPanel.Begin(_backpackView.gameObject, value, 13).strength = 20;
            }

            // A click on a different cell than the last one always opens, whatever the flag says.
            if (_selectItem != selectIcon)
                _isSelectCheckBox = true;

            selectIcon.gameObject.SetActive(_isSelectCheckBox);
            _itemTips.gameObject.SetActive(_isSelectCheckBox);

            // On a closing click the panel goes back to the page root and the rows close the gap.
            if (m_PageUI.transform && !_isSelectCheckBox)
            {
                _itemTips.SetParent(m_PageUI.transform, false);
                _backpackGrid.Reposition();
            }

            // The previous mark stays only if it belongs to this cell and the panel is open.
            // Trace: click A opens; A again closes; then B opens and hides A's mark.
            if (_selectItem)
                _selectItem.gameObject.SetActive(_selectItem == selectIcon ? _isSelectCheckBox : false);
            _isSelectCheckBox = !_isSelectCheckBox;
            _selectItem = selectIcon;


        };
    }

    private void CreateShopItem(Dictionary<int, Dictionary<string, string>> table)
    {
        // The fire effect is moved to x = 73 times the screen scale at once, even when the table
        // is null.
        _fireFx.DOLocalMoveX(73*Constants.Screen_Scale, 0);
        if (table == null)
        {
            // A null table leaves the previous shop cells in place, as in the backpack build.
            return;
        }
        _shopGrid.transform.RemoveAllChildImmediate();
        var idList = new List<int>(table.Keys);
        var count = idList.Count;
        for (int i = 0; i < count; i++)
        {
            var itemId = idList[i];
            var item = _shopItem.transform.InstantiateObj();
            if (item == null)
            {
                Log.ETag("ui", "shopItem ins fail");
                continue;
            }

            // Price and badge come from the "item_shop" config line; items without one are not
            // parented into the grid.
            var itemLine = ConfigMgr.Instance.getLine(itemId, "item_shop");
            if (itemLine == null)
            {
                continue;
            }
            item.SetParent(_shopGrid.transform, false);

            var dic = table[itemId];
            var itemIcon = this.getElement<UISprite>(item, "Icon_picture");
            itemIcon.spriteName = dic["icon"];

            var quality = this.getElement<UISprite>(item, "Icon_picture/Side");
            // Unlike backpack cells, shop cells get the frame and count label only when "rare" has
            // a value.
            if (!string.IsNullOrEmpty(dic["rare"]))
            {
                quality.spriteName = Utils.GetQ(dic["rare"]);
                Utils.CreateItemCount(quality, dic, false, 0);
            }

            UILabel goldNum = this.getElement<UILabel>(item, "BuyButton/lbl_GoldNum");
            goldNum.text = itemLine["pricegold"].ToPermil();

            UILabel shopInfo = this.getElement<UILabel>(item, "Lbl_info");
            shopInfo.text = I18N.T(dic["key_name"]);

            UIButton buyButton = this.getElement<UIButton>(item, "BuyButton");
            item.name = idList[i] + string.Empty;

            // The id is copied into a loop-local so each buy handler keeps its own item.
            var tItemId = itemId;
            UIEventListener.Get(buyButton.gameObject).onClick = delegate
            {
                // The buy popup gets the item id, the icon's screen position and the backpack as
                // the target container.
                var data = new ItemPos
                {
                    ItemId = tItemId,
                    Pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, itemIcon.transform.position),
                    ItemType = ItemMgr.ItemType.backpack,
                };
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Buy_Item_Pop, data);
            };

            var hot = this.getElement<UISprite>(item, "Hot");
            // Config "tab" value "0" hides the badge, "1" shows "daoju_new", and any other value
            // shows "daoju_hot"; depth 101 keeps it above the cell.
            hot.gameObject.SetActive(!itemLine["tab"].Equals("0"));
            hot.spriteName = !itemLine["tab"].Equals("1") ? "daoju_hot" : "daoju_new";
            hot.depth = 101;

            // The owned count is read once at build time, so the tooltip shows the count from the
            // last rebuild.
            var itemHaveNum = ItemMgr.Instance.GetHaveCountByItemID_Bag(tItemId);

            UIEventListener.Get(itemIcon.gameObject).onPress = delegate(GameObject go, bool state)
            {
                // The tooltip text (name, description and owned count) is kept in _tips so the
                // drag handler can close the same tooltip.
                _tips = string.Format("{0}\n{1}\n{2}", I18N.T(dic["key_name"]), I18N.T(dic["key_description"]),
                    string.Format(I18N.T("move_6"), itemHaveNum));

                Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);

                // Icons on the left half move the tooltip 105 right and others 60, then it is
                // raised 35: x -200 gives -95, x 150 gives 210.
                tipsPostion.x = tipsPostion.x < 0 ? tipsPostion.x + 105 : tipsPostion.x + 60;
                tipsPostion.y += 35;

                // state is true while pressed and false on release, so the tooltip shows only
                // during a press.
                UIMgr.Instance.ExplainTips(_tips, state, tipsPostion, TipDirection.Bottom2Top,
                    isLocal: true);
            };

            UIEventListener.Get(itemIcon.gameObject).onDrag = delegate(Transform go, Vector2 ve)
            {
                // A drag of 2 units or more on either axis closes the tooltip, so scrolling the
                // list does not leave it showing.
                if (Mathf.Abs(ve.x) >= 2 || Mathf.Abs(ve.y) >= 2)
                {
                    if (_tips != string.Empty)
                    {
                        UIMgr.Instance.ExplainTips(_tips, false, Vector2.zero, TipDirection.Bottom2Top,
                            isLocal: true, isColse: true);
                    }
                }
            };
        }

        // The grid is repositioned after a 0.025 s delay; the check for _shopGrid skips this if
        // the page was destroyed in between.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (_shopGrid)
            {
                _shopGrid.Reposition();
                _shopView.ResetPosition();
            }
            return false;
        }, 0.025f);
    }

    void ShowItemUseResponse(CoreEvent<List<ItemMgr.ItemStrByItemUse>> go)
    {
        if (go.Data == null)
        {
            return;
        }

        // The title goes into SevenDayData.Instance.UserItemTitle before the result page opens
        // with the list of items received.
        SevenDayData.Instance.UserItemTitle = I18N.T("item_info_10");
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Use_Item_Response, go.Data);
    }

    /// <summary>
    /// Holds one pending action for the server check; a second ReqCondition before the reply
    /// replaces the first action.
    /// </summary>
    private Action _actionCallback;
    /// <summary>
    /// Empty until an icon press builds a tooltip; the drag handler only closes a tooltip once this
    /// has text.
    /// </summary>
    private string _tips=string.Empty;

    void ReqCondition(Action actionCallback)
    {
        _actionCallback = actionCallback;
        // Asks the game server whether the current castle can open peace, and blocks input until
        // RespCondition answers.
        proto.new_message.c2s_check_open_peace_request request = new proto.new_message.c2s_check_open_peace_request();
        request.city_id = (uint) DataMgr.CCastleGuid;
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int) proto.new_message.message_id.MSG_ID_check_open_peace_request,
            Serialize.GetProtocolBuffer(request), RespCondition);
    }

    private void RespCondition(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_check_open_peace_response retInfo = Serialize
            .Gamelogic_Deserialize<proto.new_message.s2c_check_open_peace_response>(msg);
        // error_id 0 runs the pending action once and clears it; any other value shows the server
        // error dialog and keeps the action without running it.
        if (retInfo.error_id == 0)
        {
            if (_actionCallback != null)
            {
                _actionCallback();
                _actionCallback = null;
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, retInfo.error_id);
        }
    }

    private void OpenMergeUi(int itemId, PopOperationType type)
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Item_Synthesis, new PopData(itemId, type));
    }

    private void UseItem(int itemId, Dictionary<string, string> itemLine)
    {
        _userToggle = _currToggle;

        var count = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId);
        // Batch use needs both at least 3 owned and useable "3": with useable "3" and 2 owned, the
        // item goes to the later branches.
        if (count >= 3 && itemLine["useable"].Equals("3"))
        {
            ItemMgr.Instance.CurrentUesItemID = itemId;
            ItemMgr.Instance.CurrentItemCount = count;
            UIMgr.Instance.Open(EUIPage.UI_Use_Item_Pop);
        }
        else if (itemLine["effect"].Equals("7"))
        {
            // Effect "7" opens the city dress-up page with the item's "buff" value parsed as an
            // int.
            UIMgr.Instance.OpenWithInt(EUIPage.UI_City_DressedUP, int.Parse(itemLine["buff"]));
        }
        else if (ItemMgr.Instance.AttainItemLv(itemId))
        {
            // Item 12001 opens the rename page here instead of sending a use request, and the use
            // button stays enabled.
            if (itemId == 12001)
            {
                UIMgr.Instance.Open(EUIPage.UI_Use_Item_ReName);
                return;
            }

            // Disabled until OnGemUpdate, ConnectLogic or UsemFailure turns it back on, which
            // keeps the same use from being sent twice.
            _btnUse.isEnabled = false;

            // These three items are used only after the peace check in ReqCondition succeeds;
            // every other item sends one use at once.
            if (itemId == 43001 || itemId == 43002 || itemId == 43003)
            {
                ReqCondition(()=>
                {
                    ItemMgr.Instance.UseItem_Request(itemId, 1, "{}");
                });
            }
            else
            {
                ItemMgr.Instance.UseItem_Request(itemId, 1, "{}");
            }
        }
        else
        {
            // Items for which AttainItemLv is false get an error dialog instead of a request.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),
                string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }

    private void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }

    void ConnectLogic(CoreEvent<int> e)
    {
        _btnUse.isEnabled = true;
    }
  
    private void UsemFailure()
    {
        _btnUse.isEnabled = true;
    }

    /// <summary>
    /// useable "2" hides the Use button and "5" adds the Merge button. Codes 1, 3 and 5 label Use
    /// with item_info_8, and code 4 uses forge_special_10. Any other code leaves the label from the
    /// previous selection.
    /// </summary>
    private void SelectItem(Dictionary<string, string> itemDic, int itemId)
    {
        _selectItemDes.text = I18N.T(itemDic["key_description"]);
        _selectItemName.text = I18N.T(itemDic["key_name"]);
        var type = itemDic["useable"];


        _btnUse.gameObject.SetActive(!type.Equals("2"));
        _btnMerge.gameObject.SetActive(type.Equals("5"));
        switch (type)
        {
            case "1":
            case "3":
                _useItem.text = I18N.T("item_info_8");
                break;
            case "4":
                _useItem.text = I18N.T("forge_special_10");
                break;
            case "5":
                _useItem.text = I18N.T("item_info_8");
                _merItem.text = I18N.T("forge_special_10");
                break;
            case "2":
                _useItem.text = string.Empty;
                break;
        }

        // Effect "7" replaces the label chosen by useable.
        if (itemDic["effect"] == "7")
        {
            _useItem.text = I18N.T("march_management_6");
        }

        // The click handlers are replaced on every selection, so the buttons always act on the
        // item picked last.
        UIEventListener.Get(_btnUse.gameObject).onClick = () =>
        {
            // useable "4" turns Use into a fragment merge; every other code goes through UseItem
            // and its own checks.
            if (itemDic["useable"].Equals("4"))
            {
                OpenMergeUi(itemId, PopOperationType.MergeFragmentTreasureMap);
            }
            else
            {
                UseItem(itemId, itemDic);
            }
        };
        UIEventListener.Get(_btnMerge.gameObject).onClick = () =>
        {
            OpenMergeUi(itemId, PopOperationType.MergeTreasureMap);
        };
    }
}
