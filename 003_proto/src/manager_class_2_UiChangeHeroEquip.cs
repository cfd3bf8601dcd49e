/*
 * Builds a window for swapping the item in one equipment slot of the current hero. fillContent
 * wires the labels and buttons, then calls InitEquipList. InitEquipList fills a top grid with the
 * item worn in that slot, taken from HeroMgr, and with every inventory item of the same type,
 * taken from ForgeDataMgr. Selecting an icon redraws the bottom table with attribute comparisons
 * through CreatAttrInfo. The swap button sends take-off or put-on requests, and server events
 * rebuild the list, keeping the previous selection by instance id. ChangeEquipInfoLable formats
 * one attribute row, and HeroItem is a hero row whose click depends on HeroMgr's choice mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using UnityEngine;
using UnityEngineExtends = UnityEngine.UnityEngineExtends;

public class UiChangeHeroEquip : UIBase
{
    /// <summary>
    /// Icons in the top grid, in display order. Index 0 is the worn item when it is listed, because
    /// InitEquipList inserts it at the front and moves its transform to first sibling. UpEquipState
    /// and RefreshChangeBtn rely on that position. The list is destroyed and rebuilt on every
    /// InitEquipList.
    /// </summary>
    private readonly List<EquipItemOnList> _equipIconGroup = new List<EquipItemOnList>();
    private UIButton _btnChange;
    private UIButton _btnDetail;
    private UIGrid _topIconParent;
    private UITable _bottomInfoParent;
    private UIGrid _lastGrid;
    private Transform _equipIcon;
    private Transform _infoLable;
    private Transform _infoTitle;
    private UILabel _topTitle;
    private UILabel _centerLable;
    private UILabel _bottomL;
    private UILabel _bottomR;
    private UILabel _needLbl;
    private UILabel _needLv;
    private UILabel _powerLbl;
    private UILabel _powerVal;
    /// <summary>
    /// Set by the first InitEquipList. While GuideMgr reports a running guide, every later
    /// InitEquipList returns at once, so the list built first stays on screen.
    /// </summary>
    private bool _init;
    /// <summary>
    /// The icon the player has highlighted; it is replaced by instance-id lookup after each
    /// rebuild.
    /// </summary>
    private EquipItemOnList _currentSelectEquip;
    /// <summary>
    /// The slot's worn item, passed in as window argument; RefreshChangeBtn treats an
    /// EquipItemInstId of 0 as an empty slot.
    /// </summary>
    private EquipItem _currentEquipInAvatar;

    public UiChangeHeroEquip()
    {
    }

    /// <summary>
    /// The setter refreshes the swap button only when the reference changes, so assigning the same
    /// icon again leaves the button untouched.
    /// </summary>
    private EquipItemOnList CurrentSelectEquip
    {
        get
        {
            return _currentSelectEquip;
        }
        set
        {
            if (_currentSelectEquip != value)
            {
                _currentSelectEquip = value;
                RefreshChangeBtn();
            }
        }
    }

    /// <summary>
    /// Requests the ChangeHeroEquipUI prefab from the ui.ab bundle with onLoadRes as the load
    /// callback.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { "ChangeHeroEquipUI" });
    }

    /// <summary>
    /// Dispatches LoadingNextTimeNoPic with true; CloseWindow dispatches the same event with false,
    /// so the two must stay paired.
    /// </summary>
    protected override void fillContent()
    {
        _currentEquipInAvatar = GetArgData<EquipItem>();
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)E_Event.LoadingNextTimeNoPic, true));

        var mbtnReturn = getElement<UIButton>("Btn_Return");
        SetButtonClickEvent(mbtnReturn, CloseWindow);

        var lblTitle = getElement<UILabel>("TopPart/Bg/lbl_Title");
        lblTitle.text = I18N.T("hero_25");

        _btnChange = getElement<UIButton>("ChangeButton");
        _btnDetail = getElement<UIButton>("InfoButton");
        _topIconParent = getElement<UIGrid>("TopPart/TopScrollView/UIGrid");
        _bottomInfoParent = getElement<UITable>("BottomPart/Content/ScrollView/UIGrid");
        _lastGrid = getElement<UIGrid>("BottomPart/Content/ScrollView/lastGrid");
        _equipIcon = getChild("IconGroup");
        _infoLable = getChild("InfoLableGroup");
        _infoTitle = getChild("InfoTitle");
        _topTitle = getElement<UILabel>("TopPart/Bg/lbl_Title");
        _centerLable = getElement<UILabel>("BottomPart/Bg/lbl_Title");
        _bottomL = getElement<UILabel>("ChangeButton/Label");
        _bottomR = getElement<UILabel>("InfoButton/Label");
        SetButtonClickEvent(_btnChange, ClickBtnChange);
        SetButtonClickEvent(_btnDetail, ClickBtnDetail);
        // InitEquipList overwrites this title with a slot-specific key right after.
        _topTitle.text = I18N.T("hero_25");
        _bottomL.text = I18N.T("hero_27");
        _bottomR.text = I18N.T("hero_28");

        _needLbl = getElement<UILabel>("BottomPart/Bg/lv/lbl");
        _needLv = getElement<UILabel>("BottomPart/Bg/lv/val");
        _powerLbl = getElement<UILabel>("BottomPart/Bg/power/lbl");
        _powerVal = getElement<UILabel>("BottomPart/Bg/power/val");

        _needLbl.text = I18N.T("equip_info_4");
        _powerLbl.text = I18N.T("equip_info_6");

        // Must run last: it toggles _needLbl, _needLv, _powerLbl, _powerVal and both buttons,
        // which are all fetched above.
        InitEquipList(_currentEquipInAvatar);
    }

    /// <summary>
    /// Every subscription here has a matching removal in removeEventListener; add any new one to
    /// both.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<EquipmentInfo>((int)E_Event.OnEquipInfo,
            FinishEquipInfo);
        EventMgr.Instance.AddEventListener<EquipChangeData>((int)E_Event.ChangeEquipState,
            UpEquipState);
        EventMgr.Instance.AddEventListener<EquipEventContext>((int)E_Event.OnEquipChanged,
            OnEquipUpdate);
        EventSysteam.OnGetHeroEquipList += OnGetHeroEquipListFunc;
        EventSysteam.GetHeroEquipList += OnGetHeroEquipList;
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance
            .RemoveEventListener<EquipmentInfo>((int)E_Event.OnEquipInfo, FinishEquipInfo);
        EventMgr.Instance.RemoveEventListener<EquipChangeData>((int)E_Event.ChangeEquipState,
            UpEquipState);
        EventMgr.Instance.RemoveEventListener<EquipEventContext>((int)E_Event.OnEquipChanged
            , OnEquipUpdate);
        EventSysteam.OnGetHeroEquipList -= OnGetHeroEquipListFunc;
        EventSysteam.GetHeroEquipList -= OnGetHeroEquipList;
    }

    /// <summary>
    /// Answers the request event by raising the worn item for this slot; nothing is raised when no
    /// slot item was passed in.
    /// </summary>
    private void OnGetHeroEquipListFunc()
    {
        if (_currentEquipInAvatar != null)
            EventSysteam.RaiseHeroEquipPart(_currentEquipInAvatar);
    }

    /// <summary>
    /// Refreshes the worn item from HeroMgr's body equipment for heroid. If the hero has no entry,
    /// the item is reset and no redraw happens. If no entry matches the worn instance id, the item
    /// is left unchanged. Only a found match leads to OnEquipChanged(1) and a rebuild.
    /// </summary>
    private void OnGetHeroEquipList(int heroid)
    {
        if (HeroMgr.Instance == null)
        {
            Log.ETag("hero", "heromgr.instance is null");
            return;
        }

        if (_currentEquipInAvatar == null)
        {
            Log.ETag("hero", "_currentEquipInAvatar is null");
            return;
        }

        if (HeroMgr.Instance.EquipmentGroupInHeroBody == null)
        {
            Log.ETag("hero", "EquipmentGroupInHeroBody is null");
            return;
        }

        if (!HeroMgr.Instance.EquipmentGroupInHeroBody.ContainsKey(heroid))
        {
            _currentEquipInAvatar.ResetProperty();
            Log.I("hero", "no equip in body");
            return;
        }

        EquipData item =
            HeroMgr.Instance.EquipmentGroupInHeroBody[heroid].Find(item1
                => item1.equip != null && item1.equip.ins_id == _currentEquipInAvatar.EquipItemInstId);

        if (item == null)
        {
            Log.ETag("hero", "cant found the equip info id {0}", _currentEquipInAvatar.EquipItemInstId);
            return;
        }

        // ResetProperty runs first so values from the old item don't survive when RechangeProData
        // fills in the new ones.
        _currentEquipInAvatar.ResetProperty();
        if (item.equip != null)
            _currentEquipInAvatar.RechangeProData(item.equip);
        OnEquipChanged(1);
    }

    /// <summary>
    /// Rebuilds the list only when the window sits at its local origin, and only for arg 1; any
    /// other position or code is ignored.
    /// </summary>
    private void OnEquipChanged(int arg)
    {
        if (transform.localPosition != Vector3.zero) return;

        if (arg == 1)
        {
            InitEquipList(_currentEquipInAvatar);
        }
    }

    /// <summary>
    /// Applies fresh item data to the selected icon, and also to the worn item when both share an
    /// instance id. The rebuild finds the selected icon again by instance id, and ClickEquipment
    /// then redraws its attributes. CurrentSelectEquip must be set when this event arrives.
    /// </summary>
    private void FinishEquipInfo(CoreEvent<EquipmentInfo> e)
    {
        if (e.Data == null) return;
        CurrentSelectEquip.EquipItemId = (int)e.Data.item_id;
        CurrentSelectEquip.RechangeProData(e.Data);
        if (CurrentSelectEquip.EquipItemInstId == _currentEquipInAvatar.EquipItemInstId)
            _currentEquipInAvatar.RechangeProData(e.Data);
        InitEquipList(_currentEquipInAvatar);
        ClickEquipment(CurrentSelectEquip);
    }

    /// <summary>
    /// Only deletions cause a rebuild. The selection is cleared first, so InitEquipList falls back
    /// to the first icon instead of looking for a removed one.
    /// </summary>
    private void OnEquipUpdate(CoreEvent<EquipEventContext> e)
    {
        if (e.Data.DeleteList.Count > 0)
        {
            CurrentSelectEquip = null;
            InitEquipList(_currentEquipInAvatar);
        }
    }

    /// <summary>
    /// After a slot change, the worn item is updated, the button text is refreshed if the change
    /// hit this slot, and icon 0 is selected. This needs at least one icon in the list.
    /// </summary>
    private void UpEquipState(CoreEvent<EquipChangeData> e)
    {
        if (_currentEquipInAvatar != null)
        {
            _currentEquipInAvatar.UpdateEquipData(e.Data);
            RefreshChangeBtn(e.Data.Pos);
            ClickEquipment(_equipIconGroup[0]);
        }
    }

    /// <summary>
    /// Filters out change events for other slots by comparing with the worn item's Pos.
    /// </summary>
    private void RefreshChangeBtn(int pos)
    {
        if (pos != (int)_currentEquipInAvatar.Pos) return;
        RefreshChangeBtn();
    }

    /// <summary>
    /// When the selected icon is the worn item (instance id above 0 and equal), takes it off.
    /// Otherwise checks the config equip_level against the hero level. For example, equip_level 30
    /// against heroLevel 25 shows the hero_38 notice and sends no request, while heroLevel 30 or
    /// more sends ReqPutOnEquip for the slot.
    /// </summary>
    private void ClickBtnChange()
    {
        if (CurrentSelectEquip == null)
        {
            Log.ETag("equip", "please select a equip"); return;
        }

        if (_currentEquipInAvatar == null)
        {
            Log.ETag("equip", "_currentEquipInAvatar is null"); return;
        }

        if (_currentEquipInAvatar.EquipItemInstId > 0 && _currentEquipInAvatar.EquipItemInstId == CurrentSelectEquip.EquipItemInstId)
        {
            HeroMgr.Instance.ReqTakeOffEquip(HeroMgr.Instance.CurrentHeroID, (int)_currentEquipInAvatar.Pos);
        }
        else
        {
            // int.Parse throws when the config value is missing or not a number.
            var lvlimit = int.Parse(ConfigMgr.Instance.getValue(CurrentSelectEquip.EquipItemId, "equip_level", "item_equipment"));
            if (lvlimit > HeroMgr.Instance.CurrentHeroInfo.heroLevel)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_38"), false);
            }
            else
            {
                HeroMgr.Instance.ReqPutOnEquip(HeroMgr.Instance.CurrentHeroID, CurrentSelectEquip.EquipItemInstId, (int)_currentEquipInAvatar.Pos);
            }
        }
    }

    private void SetBtnChangeText(string txt)
    {
        if (_bottomL) _bottomL.text = txt;
    }

    /// <summary>
    /// Picks the button label from the selection: hero_34 when the slot is empty, hero_35 when the
    /// selection is the worn item, hero_27 otherwise. With no selection the button is disabled and
    /// the label is left as it was. The empty-slot case also hides the check mark on icon 0.
    /// </summary>
    private void RefreshChangeBtn()
    {
        if (CurrentSelectEquip == null)
        {
            _btnChange.isEnabled = false;
        }
        else if (_currentEquipInAvatar.EquipItemInstId == 0)
        {
            _equipIconGroup[0].ShowCheck(false);
            _btnChange.isEnabled = true;
            SetBtnChangeText(I18N.T("hero_34"));
        }
        else if (_currentEquipInAvatar.EquipItemInstId == CurrentSelectEquip.EquipItemInstId)
        {
            _btnChange.isEnabled = true;
            SetBtnChangeText(I18N.T("hero_35"));
        }
        else
        {
            _btnChange.isEnabled = true;
            SetBtnChangeText(I18N.T("hero_27"));
        }
    }

    /// <summary>
    /// Looks up the full item data by instance id and opens the details page with it. pos is stored
    /// as the slot's Pos minus one, so slot 3 is passed as 2.
    /// </summary>
    private void ClickBtnDetail()
    {
        if (CurrentSelectEquip == null)
        {
            Log.ETag("equip", "CurrentSelectEquip is null");
            return;
        }

        if (_currentEquipInAvatar == null)
        {
            Log.ETag("equip", "_currentEquipInAvatar is null");
            return;
        }
        EquipmentInfo tecEquip = ForgeDataMgr.Instance.GetEquip(CurrentSelectEquip.EquipItemInstId);
        tecEquip.pos = (uint)_currentEquipInAvatar.Pos - 1;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Equip_Details, tecEquip);
    }

    /// <summary>
    /// Destroys every icon object immediately and empties the list, so no stale entry points at a
    /// destroyed transform.
    /// </summary>
    private void ClearEquipList()
    {
        foreach (EquipItemOnList item in _equipIconGroup)
        {
            UnityEngineExtends.DestroyImmediateObj(item.transform);
        }
        _equipIconGroup.Clear();
    }

    /// <summary>
    /// Walks children from last to first because each immediate destroy lowers childCount; a
    /// forward index would skip every second child.
    /// </summary>
    private void DestroyAllBottomList()
    {
        for (int i = _bottomInfoParent.transform.childCount - 1; i >= 0; i--)
        {
            UnityEngineExtends.DestroyImmediateObj(_bottomInfoParent.transform.GetChild(i));
        }
        _lastGrid.transform.RemoveAllChildImmediate();
        _topIconParent.Reposition();
    }

    /// <summary>
    /// Rebuilds the whole top grid for the given slot item, then reselects an icon and sets which
    /// bottom labels and buttons are shown. Worn and inventory items whose instance id equals the
    /// slot's are moved to the front. The previous selection is kept when an icon with the same
    /// instance id still exists.
    /// </summary>
    private void InitEquipList(EquipItem equipitme)
    {
        if (GuideMgr.Instance.IsGuideing && _init) return;
        _init = true;
        DestroyAllBottomList();
        // The matching DataMgr.CloseSpacePage runs near the end, and only when the list has icons.
        DataMgr.Instance.whetherOpenSpacePage(0, "equip_info_1", false, 180f);
        _currentEquipInAvatar = equipitme;
        ClearEquipList();
        EquipItemOnList.ClearNames();
        // Fashion slots use the title key of their star counterpart: a fashionweapon item reads
        // the key built from starWeapon's number.
        int pos = (int)equipitme.Pos;
        if (pos == (int)EquipType.fashionclothes)
            pos = (int)EquipType.starClothes;
        if (pos == (int)EquipType.fashionweapon)
            pos = (int)EquipType.starWeapon;
        _topTitle.text = I18N.T("hero_change_equip0" + pos);
        EquipData equip = null;
        // An EquipItemId of 0 skips the worn-item lookup, so only inventory items are listed.
        if (equipitme.EquipItemId != 0)
        {
            equip = HeroMgr.Instance.EquipmentGroupInHeroBody[HeroMgr.Instance.CurrentHeroID].Find((item)
                       => item.equip != null && item.equip.ins_id == equipitme.EquipItemInstId);
            if (equip != null)
            {
                Transform equipItem = UnityEngineExtends.InstantiateObj(_equipIcon);
                if (equipItem == null)
                {
                    Log.ETag("equip", "_equipIcon ins fail");
                    return;
                }

                UIUsefulTool.SetGridChild(equipItem, _topIconParent.transform);
                var itemOnList = new EquipItemOnList(equipItem) { OnItemClicked = ClickEquipment };
                itemOnList.Init(equip);
                // Only the worn item's icon gets the check mark.
                itemOnList.ShowCheck(true);
                if (_currentEquipInAvatar.EquipItemInstId == (long)equip.equip.ins_id)
                {
                    equipItem.transform.SetAsFirstSibling();
                    _equipIconGroup.Insert(0, itemOnList);
                }
                else _equipIconGroup.Add(itemOnList);
            }
        }

        // Inventory items whose instance id appears in this list are left out of the grid.
        List<int> dressEquip = ItemMgr.Instance.RejectDressEquip(true);
        // The callback returns true on every path, whether it adds an icon, skips an item or logs
        // a failure.
        ForgeDataMgr.Instance.ForeachEquip((key, value) =>
        {
            var configid = value.item_id;
            // The worn item was added above, so its inventory copy is skipped to avoid a duplicate
            // icon.
            if (equip != null && equip.equip.ins_id == value.ins_id)
                return true;

            Dictionary<string, string> result = ConfigMgr.Instance.getLine(configid + string.Empty, "item_equipment");
            if (result != null)
            {
                // Only items whose config type equals the slot item's type are listed; int.Parse
                // throws if the type field is not a number.
                int equipType = int.Parse(result["type"]);
                if (equipType == (int)equipitme.type)
                {
                    if (dressEquip.Contains((int)value.ins_id)) return true;
                    Transform equipItem = UnityEngineExtends.InstantiateObj(_equipIcon);
                    if (equipItem == null)
                    {
                        Log.ETag("equip", "_equipIcon ins fail");
                        return true;
                    }

                    UIUsefulTool.SetGridChild(equipItem, _topIconParent.transform);
                    var itemOnList = new EquipItemOnList(equipItem) { OnItemClicked = ClickEquipment };
                    itemOnList.Init(key, value);
                    if (_currentEquipInAvatar.EquipItemInstId == (long)value.ins_id)
                    {
                        equipItem.transform.SetAsFirstSibling();
                        _equipIconGroup.Insert(0, itemOnList);
                    }
                    else _equipIconGroup.Add(itemOnList);
                }
            }
            else
            {
                Debug.LogError("此装备ID，不在装备表中！_ID=" + configid);
            }
            return true;
        });
        // Looks up the new icon with the old selection's instance id; when that item is gone the
        // result is null, and the setter disables the swap button.
        if (CurrentSelectEquip != null)
        {
            var previous = CurrentSelectEquip;
            CurrentSelectEquip = _equipIconGroup.Find(i => i.EquipItemInstId == previous.EquipItemInstId);
        }
        // Both branches select the same icon: the stored selection if found, else icon 0. The
        // second branch also calls ShowHighLightBox(true) again after ClickEquipment.
        if (equipitme.IsEquipInAvata != 0)
        {
            if (_equipIconGroup.Count > 0)
            {
                if (CurrentSelectEquip == null)
                {
                    ClickEquipment(_equipIconGroup[0]);
                }
                else
                {
                    ClickEquipment(CurrentSelectEquip);
                }
            }
        }
        else
        {
            if (_equipIconGroup.Count > 0)
            {
                if (CurrentSelectEquip == null)
                {
                    ClickEquipment(_equipIconGroup[0]);
                    _equipIconGroup[0].ShowHighLightBox(true);
                }
                else
                {
                    ClickEquipment(CurrentSelectEquip);
                    CurrentSelectEquip.ShowHighLightBox(true);
                }
            }
        }
        _topIconParent.Reposition();

        // With no icons, the item name, level and power labels are hidden, and both buttons are
        // disabled and drawn black.
        _centerLable.gameObject.SetActive(_equipIconGroup.Count != 0);
        _needLbl.gameObject.SetActive(_equipIconGroup.Count != 0);
        _needLv.gameObject.SetActive(_equipIconGroup.Count != 0);
        _powerLbl.gameObject.SetActive(_equipIconGroup.Count != 0);
        _powerVal.gameObject.SetActive(_equipIconGroup.Count != 0);
        if (_equipIconGroup.Count == 0)
        {
            _btnChange.enabled = false;
            _btnChange.defaultColor = Color.black;
            _btnDetail.enabled = false;
            _btnDetail.defaultColor = Color.black;
        }
        else
        {
            DataMgr.Instance.CloseSpacePage();
            _btnChange.enabled = true;
            _btnChange.defaultColor = Color.white;
            _btnDetail.enabled = true;
            _btnDetail.defaultColor = Color.white;
        }
    }

    /// <summary>
    /// Setting the selection refreshes the swap button. All highlights are then cleared, including
    /// the one just set on mEquItem when it is in the list. Every icon sharing its instance id is
    /// highlighted again. Finally the bottom table is rebuilt comparing the worn item with this
    /// one.
    /// </summary>
    private void ClickEquipment(EquipItemOnList mEquItem)
    {
        CurrentSelectEquip = mEquItem;
        mEquItem.ShowHighLightBox(true);
        foreach (EquipItemOnList item in _equipIconGroup)
        {
            item.ShowHighLightBox(false);
        }
        foreach (var item in _equipIconGroup)
        {
            if (mEquItem.EquipItemInstId == item.EquipItemInstId) item.ShowHighLightBox(true);
        }

        CreatAttrInfo(_currentEquipInAvatar, mEquItem);
    }

    /// <summary>
    /// Rows always go under _bottomInfoParent, whatever someParent is; someParent only has to carry
    /// a UIWidget and is repositioned at the end. A row whose clone fails is skipped.
    /// </summary>
    private void CreatInfoList(UITable someParent
        , Dictionary<string, KeyValuePair<double, string>> result)
    {
        if (_bottomInfoParent == null)
        {
            Log.ETag("equip", "_bottomInfoParent is null");
            return;
        }

        UIWidget widget = someParent.GetComponent<UIWidget>();
        if (null == widget)
        {
            Log.ETag("equip", "someParent does not have UIWidget Component");
            return;
        }

        foreach (var attr in result)
        {
            Transform infoItem = UnityEngineExtends.InstantiateObj(_infoLable);
            if (!infoItem) continue;
            UIUsefulTool.SetGridChild(infoItem, _bottomInfoParent.transform);
            var itemOnList = new ChangeEquipInfoLable(infoItem);
            itemOnList.Init(attr);
        }

        someParent.Reposition();
    }

    /// <summary>
    /// Clones the title template under the bottom table and writes content into its InfoTitle child
    /// label.
    /// </summary>
    private void CreatInfoTitle(string content)
    {
        Transform infoTitle = UnityEngineExtends.InstantiateObj(_infoTitle);
        if (!infoTitle)
        {
            Log.ETag("equip", "_infoTitle ins fail");
            return;
        }

        UIUsefulTool.SetGridChild(infoTitle, _bottomInfoParent.transform);
        var title = infoTitle.Find("InfoTitle").GetComponent<UILabel>();
        if (title) title.text = content;
    }

    /// <summary>
    /// Clears the bottom table, then adds up to four sections in a fixed order: main, refine, sub
    /// and gem attributes. A section and its title appear only when its merged dictionary has
    /// entries.
    /// </summary>
    private void CreatAttrInfo(EquipItem equipitme, EquipItemOnList mEquItem)
    {
        DestroyAllBottomList();
        Dictionary<string, KeyValuePair<double, string>> DicMainProperty = equipitme.MergeMainProperty(mEquItem);
        if (DicMainProperty.Count > 0)
        {
            CreatInfoTitle(I18N.T("hero_29"));
            CreatInfoList(_bottomInfoParent, DicMainProperty);
        }
        Dictionary<string, KeyValuePair<double, string>> DicRefineProperty = equipitme.MergeRefineProperty(mEquItem);
        if (DicRefineProperty.Count > 0)
        {
            CreatInfoTitle(I18N.T("forge_strengthen_2"));
            CreatInfoList(_bottomInfoParent, DicRefineProperty);
        }
        Dictionary<string, KeyValuePair<double, string>> DicSubProperty = equipitme.MergeSubProperty(mEquItem);
        if (DicSubProperty.Count > 0)
        {
            CreatInfoTitle(I18N.T("hero_30"));
            CreatInfoList(_bottomInfoParent, DicSubProperty);
        }

        Dictionary<string, KeyValuePair<double, string>> DicGemProperty = equipitme.MergeGemProperty(mEquItem);
        if (DicGemProperty.Count > 0)
        {
            CreatInfoTitle(I18N.T("宝石属性"));
            CreatInfoList(_bottomInfoParent, DicGemProperty);
        }

        // Level colour follows the hero: equip_level 40 against heroLevel 45 turns the label
        // green, and against heroLevel 35 turns it red.
        var lvlimit = int.Parse(ConfigMgr.Instance.getValue(mEquItem.ItemId, "equip_level", "item_equipment"));
        _centerLable.text = I18N.T(ConfigMgr.Instance.getValue(mEquItem.ItemId, "key_name", "item_equipment"));
        _needLv.color = Color.white;
        _needLv.text = string.Format("[{0}]{1}[-]", "00F600", lvlimit);
        _needLv.color = lvlimit <= HeroMgr.Instance.CurrentHeroInfo.heroLevel ? Color.green : Color.red;
        _powerVal.color = Color.white;
        _powerVal.text = ItemMgr.Instance.GetEquipPower(equipitme, mEquItem);
    }

    /// <summary>
    /// Closes UI_Empty and this window, then dispatches LoadingNextTimeNoPic with false to undo the
    /// true sent in fillContent.
    /// </summary>
    private void CloseWindow()
    {
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        Close();
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)E_Event.LoadingNextTimeNoPic, false));
    }
}

/// <summary>
/// Wraps one cloned attribute row and fills its "type" and "Info" labels.
/// </summary>
public class ChangeEquipInfoLable
{
    private readonly UILabel _type;
    private readonly UILabel _info;

    public ChangeEquipInfoLable(Transform trans)
    {
        var element = new GameObjectFinder(trans);
        _type = element.GetElement<UILabel>("type");
        _info = element.GetElement<UILabel>("Info");
    }

    /// <summary>
    /// The translated attr.Key text is a format pattern, filled with attr.Value.Value and split on
    /// an ASCII or full-width colon. A text of "Attack:{0}" with value "120" gives "Attack：" in
    /// _type, and "120(" plus the delta plus ")" in _info. The translated text must contain a
    /// colon, or split[1] throws. With more than one colon, only the first two pieces are shown.
    /// </summary>
    public void Init(KeyValuePair<string, KeyValuePair<double, string>> attr)
    {
        string changedvalue = attr.Value.Value;
        var formatedvalue = string.Format(I18N.T(attr.Key), changedvalue);
        string[] split = formatedvalue.Split(':', '：');
        UiLabelText text = new UiLabelText();
        text.AddSegment(string.Format("{0}：", split[0]),
            "381600");
        UiExtend.SetText(_type, text);
        text = new UiLabelText();
        text.AddSegment(split[1], "381600");
        text.AddSegment("(", "381600");
        text.AddSegment(ProcAttrValue(attr.Key, attr.Value.Key));
        text.AddSegment(")", "381600");
        UiExtend.SetText(_info, text);
    }

    /// <summary>
    /// Rounds the change to two decimals and adds % when the translated pattern contains one. A
    /// positive value gets an up arrow in green. Zero or a negative value loses its minus sign and
    /// gets a down arrow in red, so -3.456 becomes "3.46 ↓" and 0 becomes "0 ↓". The decimal
    /// separator follows the current culture.
    /// </summary>
    private string ProcAttrValue(string attrKeyName, double changed)
    {
        var value = Math.Round(changed, 2) + string.Empty;
        string tip = I18N.T(attrKeyName);
        var persent = tip.IndexOf('%');
        if (persent >= 0)
        {
            value += "%";
        }
        UiLabelText text = new UiLabelText();
        if (changed > 0)
        {
            var str = value + " ↑";
            text.AddSegment(str, new Color32(0, 61, 17, 1));
        }
        else
        {
            var str = value.Replace("-", string.Empty) + " ↓";
            text.AddSegment(str, new Color32(109, 0, 0, 1));
        }

        return (string)text;
    }
}

/// <summary>
/// One hero row with widgets set in the inspector; my_HeroInfo must be set before Inst or a click
/// uses it.
/// </summary>
public class HeroItem : MonoBehaviour
{
    public UISprite heroIcon;

    public UILabel heroName;

    public UILabel leftShow;

    public UILabel rightShow;

    public GameObject checkButton;

    public UILabel checkLable;

    public UISprite tick;

    public UISprite backSprite;

    public UILabel OnclickSelect;
    public proto.new_message.HeroInfo my_HeroInfo;

    private bool myselfisdefault;

    private void Awake()
    {
    }

    /// <summary>
    /// Behaviour depends on HeroMgr's current choice mode, and each call first logs the hero id and
    /// name at error level. In SetJob mode nothing happens if the hero already has the clicked job.
    /// Jobs 1 to 3 need the hero in the castle's city group, otherwise prompt_info_23 is shown, and
    /// other jobs are requested directly. In the five selection modes, only a hero whose heroState
    /// is 1 raises the selection event.
    /// </summary>
    private void onClickFunc(GameObject ob)
    {
        Debug.LogError("MY hero_ID=" + my_HeroInfo.heroID + " myName=" + my_HeroInfo.heroName);
        if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.SetJob)
        {
            if (my_HeroInfo.heroJob.Contains((uint)HeroMgr.Instance.CurrentJobOnClick))
            {
            }
            else
            {
                switch (HeroMgr.Instance.CurrentJobOnClick)
                {
                    case 1:
                    case 2:
                    case 3:
                        if (HeroMgr.Instance.HeroGroupForCity[DataMgr.CCastleGuid].Contains(my_HeroInfo))
                            JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,
                                (int) my_HeroInfo.heroID);
                        else
                            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_23"), false);
                        break;
                    default:
                        JobDataMgr.Instance.SetHeroJobRequest(HeroMgr.Instance.CurrentJobOnClick,
                            (int) my_HeroInfo.heroID);
                        break;
                }
            }
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.Expeditions)
        {
            if (my_HeroInfo.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.mass)
        {
            if (my_HeroInfo.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.attackmonster)
        {
            if (my_HeroInfo.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.adventure)
        {
            if (my_HeroInfo.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
        else if (HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask)
        {
            if (my_HeroInfo.heroState != 1)
                return;
            EventSysteam.Raise_HeroChangeCommon_HeroSelect(my_HeroInfo);
        }
    }

    /// <summary>
    /// Unsubscribes from the cancel event when the row is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        EventSysteam.CancelHeroSelect -= CancelHeroSelectFunc;
    }

    /// <summary>
    /// Only the row shown as default reverts to its unselected look when a selection is cancelled.
    /// </summary>
    private void CancelHeroSelectFunc()
    {
        if (myselfisdefault)
        {
            tick.gameObject.SetActive(false);
            backSprite.gameObject.SetActive(false);
            OnclickSelect.gameObject.SetActive(true);
        }
    }

    public void ChangeDefaultShow(bool IsDefault)
    {
    }

    /// <summary>
    /// Showstate 1 is the selection view: in WorkTask mode the right label shows the
    /// special_success_ratio bonus, so 15 shows "+15%", and in other modes it shows the hero level.
    /// A default row shows the tick and calls onClickFunc at once, which selects the hero as if
    /// clicked. Showstate 2 shows the hero state with the check button visible. Any other value
    /// changes nothing.
    /// </summary>
    public void Inst(int Showstate, bool isdefault)
    {
        if (Showstate == 1)
        {
            heroName.text = my_HeroInfo.heroName;
            heroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(my_HeroInfo.heroFace);
            leftShow.text = HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask ? I18N.T("hero_22") : I18N.T("btn_city_management_res_20");
            rightShow.text = HeroMgr.Instance.CurrentHeroChoiseType == HeroMgr.CommonHeroChoise.WorkTask
                ? string.Format("+{0}%", HeroMgr.Instance.GetHeroProperty((int) my_HeroInfo.heroID,
                    "special_success_ratio"))
                : my_HeroInfo.heroLevel.ToString();
            if (isdefault)
            {
                myselfisdefault = isdefault;
                tick.gameObject.SetActive(true);
                backSprite.gameObject.SetActive(true);
                OnclickSelect.gameObject.SetActive(false);
                checkButton.SetActive(false);
                onClickFunc(null);
            }
            else
            {
                tick.gameObject.SetActive(false);
                backSprite.gameObject.SetActive(false);
                OnclickSelect.gameObject.SetActive(true);
                checkButton.SetActive(false);
            }
        }
        else if (Showstate == 2)
        {
            heroName.text = my_HeroInfo.heroName;
            heroIcon.spriteName = HeroMgr.Instance.ShowHeroIcon(my_HeroInfo.heroFace);
            leftShow.text = I18N.T("hero_3");
            rightShow.text = HeroMgr.Instance.GetStateStrByState(my_HeroInfo.heroState);
            tick.gameObject.SetActive(false);
            backSprite.gameObject.SetActive(false);
            OnclickSelect.gameObject.SetActive(false);
            checkButton.SetActive(true);
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
