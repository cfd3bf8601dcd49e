/*
 * Shows what is needed to craft one equipment id, passed as the open argument, at a grade chosen
 * from a row of tabs. Selecting a tab turns the base id into a grade-specific id and clears the
 * grid and the tracked rows. It then builds one row per required material plus a silver row, fills
 * the main attribute text, craft time and icon, and enables the craft button only when every
 * requirement is met. Material rows are wrapped in Item objects that listen for item changes and
 * redraw their own counts, so ClearItems must dispose them on every rebuild and when the window is
 * disposed. The craft button either asks ForgeDataMgr to create the equipment or, while the
 * castle's equipment queue is busy, offers to open the speed-up window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIEquipMakeCondition : UIBase
{
    /// <summary>
    /// Binds one material row prefab to a material id and a required amount. It subscribes to
    /// ItemInfoChange in its constructor and stays subscribed until Dispose is called.
    /// </summary>
    private class Item
    {
        private readonly UISprite _icon;
        private readonly UISprite _side;
        private readonly UILabel _itemName;
        private readonly UILabel _numInfo;
        private readonly UISprite _full;

        private int _id;
        private int _num;

        public Item(Transform trans)
        {
            var finder = new GameObjectFinder(trans);
            _icon = finder.GetElement<UISprite>("Icon");
            _side = finder.GetElement<UISprite>("Icon/Side");
            _itemName = finder.GetElement<UILabel>("Item_Name");
            _numInfo = finder.GetElement<UILabel>("Item_Info");
            _full = finder.GetElement<UISprite>("full");

            AddEventListener();
        }

        /// <summary>
        /// Returns whether the warehouse holds at least num of the material; the owner combines
        /// this into the craft button state.
        /// </summary>
        public bool Init(int itemId, int num)
        {
            _id = itemId;
            _num = num;

            return Init();
        }

        /// <summary>
        /// Reads icon, quality frame, name and level from the item_material config; the name is a
        /// translated format filled with the lv value. The count label shows owned/required, e.g.
        /// 3/5 in red with the cross sprite, or 5/5 in white with the tick sprite.
        /// </summary>
        private bool Init()
        {
            _icon.spriteName = ConfigMgr.Instance.getValue(_id, "icon", "item_material");
            _side.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(_id, "quality", "item_material"));
            _itemName.text = string.Format(I18N.T(ConfigMgr.Instance.getValue(_id, "key_name", "item_material")),
                                           ConfigMgr.Instance.getValue(_id, "lv", "item_material"));
            int mineNum = ItemMgr.Instance.GetWarehouseMaterialNum(_id);
            _numInfo.text = string.Format("{0}/{1}", mineNum, _num);
            _numInfo.color = mineNum < _num ? Color.red : Color.white;
            _full.spriteName = mineNum < _num ? "pro_cha" : "pro_gou";
            ForgeDataMgr.ShopMaterialTips(_icon.transform, mineNum, _itemName.text,
                I18N.T(ConfigMgr.Instance.getValue(_id, "key_description", "item_material")));
            return mineNum >= _num;
        }

        private void AddEventListener()
        {
            EventMgr.Instance.AddEventListener<ItemInfoContext>(GameEventType.ItemInfoChange, OnMaterialItemChanged);
        }

        private void RemoveEventListener()
        {
            EventMgr.Instance.RemoveEventListener<ItemInfoContext>(GameEventType.ItemInfoChange, OnMaterialItemChanged);
        }

        public void Dispose()
        {
            RemoveEventListener();
        }

        /// <summary>
        /// Only material-type changes are checked. The row redraws its own widgets at most once per
        /// event, when any changed entry carries this row's id.
        /// </summary>
        private void OnMaterialItemChanged(CoreEvent<ItemInfoContext> arg)
        {
            if (arg.Data.Type == ItemMgr.ItemType.material)
            {
                var itemList = arg.Data.ChangeList;
                for (int i = 0, imax = itemList.Count; i < imax; ++i)
                {
                    if (itemList[i].Item_Id == _id)
                    {
                        Init();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Material rows of the current tab; the silver row is not tracked here because it does not
    /// listen for changes.
    /// </summary>
    private readonly List<Item> _items = new List<Item>();

    private int _equipId;
    private Transform _conditionItem;
    private UIGrid _grid;
    private UIScrollView _view;
    private UILabel _info;
    private UILabel _time;
    private UIButton _makeEquip;
    private UISprite _equipIcon;
    private UISprite _equipQIcon;
    private UserCastleInfo _castleInfo;

    public UIEquipMakeCondition()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab",
            new[] {"Forging_Equipped_ConditionUI"});
    }

    public override void ClickReturnBack()
    {
        Close();
    }

    protected override void fillContent()
    {
        // The argument is the base equipment id; the grade tabs add offsets to it.
        _equipId = GetArgData<int>();
        _castleInfo = DataMgr.CurCastleInfo;


        _conditionItem = getElement<Transform>("Item_2");
        _grid = getElement<UIGrid>("DragPanel/Panel/Grid");
        _view = getElement<UIScrollView>("DragPanel/Panel");

        _equipQIcon = getElement<UISprite>("Upper/spr_icon2/ICON");
        _equipIcon = getElement<UISprite>("Upper/spr_icon2");

        var pName = getElement<UILabel>("Upper/lbl_PName");
        pName.text = I18N.T(ConfigMgr.Instance.getValue(_equipId, "key_name", "item_equipment"));

        var suitName = getElement<UILabel>("Upper/lbl_HelpInfo");
        uint suiteNum = ForgeDataMgr.Instance.GetSuiteNum(_equipId);
        suitName.text = string.Format(I18N.T("forge_8"), suiteNum);
        // suiteNum is unsigned, so the green color shows whenever it is non-zero.
        suitName.color = suiteNum <= 0 ? Color.white : Color.green;

        getElement<UILabel>("Upper/BG_2/Label_1").text = I18N.T("hero_29");
        getElement<UILabel>("Upper/BG_2/Label_2").text = I18N.T("hero_30");
        getElement<UILabel>("Upper/BG_2/Label_2_info").text = I18N.T("forge_10");

        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_7");
        getElement<UILabel>("Mid_Condition/bg0/lbl_PName").text = I18N.T("forge_22");

        getElement<UILabel>("bottom/btn_Switch/Label").text = I18N.T("forge_27");
        var close = getElement<UIButton>("Title/btn_Close");
        close.onClick.Add(new EventDelegate(Close));

        _info = getElement<UILabel>("Upper/BG_2/Label_1_info");
        _time = getElement<UILabel>("bottom/btn_Switch/lbl_Num");
        _makeEquip = getElement<UIButton>("bottom/btn_Switch");

        // Content for a grade is built only from the tab click handler bound here.
        BindToggleEvent(getElement<Transform>("Upper/Grid"));
    }

    private void SetEquipMainAttribute(int id)
    {
        _info.text = string.Empty;
        // Each returned pair is a translation key formatted with its value, and the results are
        // joined with line breaks; an empty list leaves the label empty.
        List<StringFloatPair> attrs = ForgeDataMgr.GetEquipMainAttribute(id, 1);
        for (int i = 0, imax = attrs.Count; i < imax; ++i)
        {
            if (i > 0)
            {
                _info.text += "\n";
            }
            _info.text += string.Format(I18N.T(attrs[i].Key), attrs[i].Val);
        }
    }

    private void SetEquipMakeItem(int id, bool create) //装备制造条件
    {
        //锻造按钮可否击
        _makeEquip.isEnabled = create;

        // Craft time comes from the suit_craft row of this id. A missing or empty value shows as a
        // zero duration, while a non-numeric value makes long.Parse throw.
        string timeStr = ConfigMgr.Instance.getValue(id, "time", "suit_craft");
        if (!string.IsNullOrEmpty(timeStr))
        {
            _time.text = UIUsefulTool.FormatTimeStr(long.Parse(timeStr));
        }
        else
        {
            _time.text = UIUsefulTool.FormatTimeStr(0);
        }

        _equipIcon.spriteName = ItemMgr.Instance.GetItemIcon(id, ItemMgr.ItemType.equipment);
        _equipQIcon.spriteName = "equip_white";


        // The grade-specific id is bound to the button, so crafting uses the grade of the tab
        // built last.
        SetButtonClickEvent(_makeEquip, ClickMakeEquip, id);
    }

    private void ClickMakeEquip(int id)
    {
        // While the castle's equipment queue is busy, a dialog is shown instead of crafting, and
        // its result goes to OnCallback.
        if (DataMgr.Instance.IsSingleQueueBusy(DataMgr.CCastleGuid, TimeQueueType.Equip))
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("forge_54"), I18N.T("research_17"), I18N.T("research_16"),
                I18N.T("forge_55"));
        }
        else
        {
            ForgeDataMgr.Instance.CreateEquip(id, EquipOperationType.CreateEquip);
        }
    }

    private void OnCallback(int ret)
    {
        // Only result 1 acts: it finds the current castle's equipment queue bar and opens the
        // speed-up window on it; with no such bar nothing happens.
        if (ret == 1)
        {
            BaseBar bar = DataMgr.Instance.AllBars.Find((BaseBar x) => { return x.CGuID == DataMgr.CCastleGuid && x.Type == TimeQueueType.Equip; });
            if (bar != null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(bar));
            }
        }
    }

    private void BindToggleEvent(Transform tabGroup)
    {
        var toggles = tabGroup.GetComponentsInChildren<UIToggle>(true);
        var tabControl = new UiTabControls(toggles);
        tabControl.OnTabPanelClicked += Tabs_OnTabPanelClicked;
    }

    /// <summary>
    /// Rebuilds only for the toggle that became selected, not for the one that was deselected.
    /// </summary>
    private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        if (args.Toggle.value)
        {
            Top_ToggleChange(args.Toggle);
        }
    }

    private void Top_ToggleChange(UIToggle go)
    {
        if (!go.value)
        {
            return;
        }

        // Row widgets are destroyed immediately so that Reposition below sees only the new rows.
        // ClearItems then unsubscribes their Item wrappers, which would otherwise keep redrawing
        // destroyed widgets on item changes.
        _grid.transform.RemoveAllChildImmediate();

        int equip = _equipId;
        string name = go.transform.parent.name;
        // The toggle's parent name selects the grade offset: with base id 3001, 'Info_Grade_lv20'
        // gives 3021. Any other name keeps the base id.
        switch (name)
        {
            case "Info_Grade_lv1":
                equip = _equipId;
                break;
            case "Info_Grade_lv10":
                equip = _equipId + 10;
                break;
            case "Info_Grade_lv20":
                equip = _equipId + 20;
                break;
            case "Info_Grade_lv30":
                equip = _equipId + 30;
                break;
            case "Info_Grade_lv40":
                equip = _equipId + 40;
                break;
            case "Info_Grade_lv50":
                equip = _equipId + 50;
                break;
        }

        ClearItems();

        // Rows are built before SetEquipMakeItem because their combined result decides whether the
        // craft button is enabled.
        bool create = CreateEquipConditionItem(equip);
        SetEquipMainAttribute(equip);
        SetEquipMakeItem(equip, create);


        // Reposition lays out the new rows and ResetPosition scrolls the view back to its start.
        _grid.Reposition();
        _view.ResetPosition();
    }

    private bool CreateEquipConditionItem(int equip)
    {
        // With no suit_craft row for this id, no rows are built and crafting stays disabled.
        bool create = false;
        Dictionary<string, string> line = ForgeDataMgr.GetSuitCraftLine(equip);

        if (line == null)
        {
            return create;
        }

        // Each material id and amount is parsed with int.Parse, so a missing or non-numeric column
        // throws.
        int itemId = int.Parse(line["material_suit"]);
        int num = int.Parse(line["num_suit"]);
        bool createEnable1 = CreateEquipConditionItem(itemId, num);

        itemId = int.Parse(line["material_part"]);
        num = int.Parse(line["num_part"]);
        bool createEnable2 = CreateEquipConditionItem(itemId, num);

        itemId = int.Parse(line["material_level"]);
        num = int.Parse(line["num_level"]);
        bool createEnable3 = CreateEquipConditionItem(itemId, num);

        // The silver row uses a fixed id looked up in item_bag; its required amount comes from the
        // silver column.
        itemId = 5;
        num = int.Parse(line["silver"]);
        bool createEnable4 = CreateEquipConditionSilver(itemId, num);
        // All four rows are built before the results are combined, so every requirement is shown
        // even when an earlier one already fails.
        create = createEnable1 && createEnable2 && createEnable3 && createEnable4;
        return create;
    }

    public override void Dispose()
    {
        // Unsubscribes every tracked row before the base disposal runs.
        ClearItems();
        base.Dispose();
    }

    private void ClearItems()
    {
        for (int i = 0, imax = _items.Count; i < imax; ++i)
        {
            _items[i].Dispose();
        }
        _items.Clear();
    }

    /// <summary>
    /// A failed instantiation logs an error and counts as an unmet requirement, which keeps
    /// crafting disabled.
    /// </summary>
    private bool CreateEquipConditionItem(int itemId, int num)
    {
        Transform item = _conditionItem.InstantiateObj();
        if (item == null)
        {
            Log.ETag("equip" ,"_conditionItem ins fail");
            return false;
        }
        UIUsefulTool.SetGridChild(item, _grid.transform, true);
        item.name = itemId.ToString(); //给他的name命名为id是为了后面设置Tips

        var eItem = new Item(item);
        _items.Add(eItem);
        return eItem.Init(itemId, num);
    }

    /// <summary>
    /// Builds a one-off silver row that is not wrapped in Item, so it shows the amount at build
    /// time and does not refresh on later changes.
    /// </summary>
    private bool CreateEquipConditionSilver(int itemId, int num)
    {
        Transform item = _conditionItem.InstantiateObj();
        item.SetParent(_grid.transform, false);
        var icon = getElement<UISprite>(item, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
        var side = getElement<UISprite>(item, "Icon/Side");
        string sideSpriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
        side.spriteName = sideSpriteName;
        // The quality frame is hidden when the rare value maps to an empty sprite name.
        side.gameObject.SetActive(!string.IsNullOrEmpty(sideSpriteName));
        var itemName = getElement<UILabel>(item, "Item_Name");
        itemName.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));
        var numInfo = getElement<UILabel>(item, "Item_Info");
        // The owned amount is read from the castle's resources under the key 'sliver' as written.
        long mineNum = _castleInfo.GetResNum("sliver");
        // N0 adds group separators, so 12000 and 5000 show as 12,000/5,000 in a culture that
        // groups with commas.
        numInfo.text = string.Format("{0:N0}/{1:N0}", mineNum, num);
        var full = getElement<UISprite>(item, "full");
        full.spriteName = mineNum < num ? "pro_cha" : "pro_gou";

        return mineNum >= num;
    }
}
