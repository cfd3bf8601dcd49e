/*
 * Lets the player preview swapping relics among three worship slots before committing the swap.
 * fillContent copies the castle's current oblation relics into a working list, binds one
 * RelicChangeItem per slot, starts per-slot expiry timers, and then opens the picker popup for the
 * slot passed in when the window opened. Picking a relic in the popup animates it into a slot.
 * OnRelicAnimationComplete then updates the slot, rebuilds the working list from the slots
 * (Refresh) and recomputes the button state (ToggleButton). The attribute panel compares current
 * castle attributes against the pending choice. Confirming either sends the change request or
 * opens the item-use page when an occupied slot would be replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using UnityEngine;

public class UIChangeRelicsPreview:UIBase
{
    /// <summary>
    /// Fixed three slots; index i holds the slot for relic_pos i + 1 (Sun, Moon and Star in
    /// HideRelicInfo and ShowRelicInfo).
    /// </summary>
    private readonly RelicChangeItem[] _relicChangeItems = new RelicChangeItem[3];
    /// <summary>
    /// Working list of pending slot assignments. It starts as a copy of the castle's oblation
    /// relics, and after each Refresh it holds whatever the slot items currently show.
    /// </summary>
    private List<UserRelicPosInfo> _relicPosInfo;
    /// <summary>
    /// Slot the window was opened for, read from the open arguments and used to open its picker
    /// once the content is built.
    /// </summary>
    private UserRelicPosInfo _clickedRelicPosInfo;
    private UIButton _relicsChangeBtn;
    private Transform _relicsChangeBtnFx;
    private UITable _attriGrid;
    private Transform _attriModle1;
    private Transform _attriModle;
    private Transform _pop;
    private Transform _pop2;
    /// <summary>
    /// Castle info captured once in fillContent and read by both attribute cards for current buffs
    /// and the group title and time.
    /// </summary>
    private UserCastleInfo _cInfo;
    private UITable _relicsTable;
    private UIScrollView _view;
    private Transform _relicsItem;
    private Transform _flyRelics;
    /// <summary>
    /// Id of the group-bonus countdown timer; 0 means no timer is running (see DisposeTimer).
    /// </summary>
    private int _timerId;
    /// <summary>
    /// One expiry timer per occupied slot, created by UpRelicsState and removed in Dispose.
    /// </summary>
    private readonly List<int> _relicTimerIds = new List<int>();
    /// <summary>
    /// Set by ToggleButton when a pending choice replaces a relic already sitting in a slot; it
    /// routes the confirm button to the item-use page instead of a direct request.
    /// </summary>
    private bool _showPop;

    public override void Open(UIData uidata,object data = null)
    {
        base.Open(uidata,data);

        // Requests the prefab with onLoadRes as the callback. Element lookups happen later in
        // fillContent.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Holy_switch_previewUI");
    }

    public override void ClickReturnBack()
    {
        Close();
    }
    void ClosePopMask()
    {
        // Hides whichever popup ShowPos currently drives, which depends on whether the castle owns
        // any relics.
        ShowPos(false);
    }

    public override void Dispose()
    {
        base.Dispose();
        // Both the group countdown and every per-slot expiry timer are removed, so no tick reaches
        // UI that is being torn down.
        DisposeTimer();
        for (int i = 0, iMax = _relicTimerIds.Count; i < iMax; i++)
        {
            TimerMgr.Instance.RemoveTimer(_relicTimerIds[i]);
        }
        _relicTimerIds.Clear();
    }
    protected override void fillContent()
    {
        // Must be set before the deferred click at the end of this method, which dereferences it.
        _clickedRelicPosInfo = GetArgData<UserRelicPosInfo>();
        // New list, so later RemoveAll calls in the expiry timers don't alter the castle's own
        // list.
        _relicPosInfo = GetRelicPosInfoSource();

        var relicGrid = getElement<Transform>("Mid/relicsWorship");
        // Only the first three children fit the slot array. A fourth child is logged and the loop
        // stops instead of overflowing.
        for (int i = 0, iMax = relicGrid.childCount; i < iMax; i++)
        {
            if (i > 2)
            {
                Log.ETag("relic", "index out of {0}/2", i);
                break;
            }
            Transform relicChange = relicGrid.GetChild(i);
            if (relicChange == null)
            {
                continue;
            }
            _relicChangeItems[i] = new RelicChangeItem(relicChange);
        }

        _attriGrid = getElement<UITable>("DragPanel/Panel/Grid");

        _attriModle1 = getElement<Transform>("Info_1");
        _attriModle = getElement<Transform>("Info_2");

        _pop = getChild("Pop");
        // Both popups draw at order 100, and the scroll panel inside _pop is set to 101 below, so
        // the list renders above its own popup backdrop.
        _pop.GetComponent<UIPanel>().sortingOrder = 100;

        _pop2 = getChild("Pop2");

        var lblTitle = getElement<UILabel>(_pop2, "title/txt");
        lblTitle.text = I18N.T("relic_14");

        _pop2.GetComponent<UIPanel>().sortingOrder = 100;
      
        var popMask = getChild(_pop, "mask");
        // The masks of both popups share one handler; ShowPos(false) hides the popup that matches
        // the castle's current relic count.
        UIEventListener.Get(popMask).onClick = ClosePopMask;
        popMask = getChild(_pop2, "mask");
        UIEventListener.Get(popMask).onClick = ClosePopMask;
        _relicsTable = getElement<UITable>(_pop, "Panel/Grid");

        _view = getElement<UIScrollView>(_pop, "Panel");
        _view.GetComponent<UIPanel>().sortingOrder = 101;

        _relicsItem = getChild(_pop, "Info_Holy");

        _flyRelics = getChild(_pop, "flyRelics");
        _cInfo = DataMgr.CurCastleInfo;

        getElement<UIButton>("Top/Btn_return").onClick.Add(new EventDelegate(CloseWindow));

        getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("relic_14");
        getElement<UILabel>("Bottom/Btn/Lbl_donation").text = I18N.T("relic_28");

        _relicsChangeBtn = getElement<UIButton>("Bottom/Btn");
        _relicsChangeBtnFx = getChild("Bottom/Btn/FX");
        // Raises the render queue of the slot area to 4500.
        relicGrid.SetMaterialRenderQueue(4500);
        SetButtonClickEvent(_relicsChangeBtn, RelicChangeFunc);

        // Order matters: UpRelicsInfo binds the slots and rebuilds _relicPosInfo from them, and
        // UpRelicsState then starts timers for that rebuilt list.
        UpRelicsInfo();
        UpRelicsState();
        // The button starts disabled; it only becomes enabled through ToggleButton after the
        // player picks a different arrangement.
        EnableChangeBtn(false);
        // Deferred through GameMgr with a zero delay. It builds a RelicChangeItem with no
        // transform that carries only the opened slot's pos and instance id, and feeds it to
        // OnClickItem so the picker opens positioned for that slot.
        GameMgr.Instance.Enqueue(() =>
        {
            RelicChangeItem clickItem = new RelicChangeItem(null);
            clickItem.Pos = _clickedRelicPosInfo.relic_pos;
            clickItem.RelicInsId = _clickedRelicPosInfo.this_id;
            OnClickItem(clickItem, _clickedRelicPosInfo.relic_pos);
        }, 0);
    }

    void CloseWindow()
    {
        Close();
    }

    protected override void addEventListener()
    {
        // Registered here and removed in removeEventListener with the same handler, so each add
        // must have a matching remove.
        EventMgr.Instance.AddEventListener<int>(EventEnum.ChangeRelicAction, OnChangeRelicResponse);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EventEnum.ChangeRelicAction, OnChangeRelicResponse);
    }

    void OnChangeRelicResponse(CoreEvent<int> arg)
    {
        // After a change succeeds, fresh worship data is requested for the current castle.
        RelicsDataMgr.Instance.GetCityRelicWorshipRequest(DataMgr.CCastleGuid);
    }

    private void RelicChangeFunc()
    {
        // When a confirmed relic would be displaced, the pending list is handed to the item-use
        // page instead of being sent directly.
        if (_showPop)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Change_Relics_Use_Item, _relicPosInfo);
            return;
        }
        RelicsDataMgr.Instance.ReqChangeRelic(DataMgr.CCastleGuid, _relicPosInfo);
    }
    private List<UserRelicPosInfo> GetRelicPosInfoSource()
    {
        Log.I("relic", "GetRelicPosInfoSource");
        List<UserRelicPosInfo> relicPosInfos = new List<UserRelicPosInfo>();
        var cInfo = DataMgr.CurCastleInfo;
        if (cInfo == null)
        {
            // With no castle info the result is empty, and later code treats every slot as free.
            return relicPosInfos;
        }
        relicPosInfos.AddRange(cInfo.RelicData.OblationRelics);
        return relicPosInfos;
    }
    private List<UserRelicPosInfo> GetRelicPosInfoTarget()
    {
        Log.I("relic", "GetRelicPosInfoTarget");
        List<UserRelicPosInfo> relicPosInfos = new List<UserRelicPosInfo>();
        // Only slots whose RelicInsId is above 0 are included, so cleared slots (set to 0 by
        // HideRelicInfo) drop out. With slots holding ids 5, 0 and 9, the result is [(1,5),
        // (3,9)].
        for (int i = 0, length = _relicChangeItems.Length; i < length; i++)
        {
            var item = _relicChangeItems[i];
            if (item.RelicInsId > 0)
            {
                var posInfo = new UserRelicPosInfo(item.Pos, item.RelicInsId);
                relicPosInfos.Add(posInfo);
            }
        }
        return relicPosInfos;
    }
    void BindRelicsPos()
    {           
        // If no entry has a nonzero instance id there is nothing to swap, so the button is
        // disabled.
        if (_relicPosInfo.Find(x => x.this_id != 0) == null)
        {
            EnableChangeBtn(false);
        }
        for (int i = 0, length = _relicChangeItems.Length; i < length; i++)
        {
            RelicChangeItem item = _relicChangeItems[i];
            if (item == null)
            {
                Log.ETag("relic", "relicChangeItem is null {0}", i);
                continue;
            }
            // Unsubscribing before subscribing keeps one handler per slot even though this runs
            // again each time an expiry timer fires UpRelicsInfo.
            item.ClickItem -= OnClickItem;
            item.ClickItem += OnClickItem;
            // Slot index is zero-based and relic_pos is one-based: index 0 maps to pos 1.
            int pos = i + 1;

            var posInfo = _relicPosInfo.Find(x => x.relic_pos == pos);
            // The unlock level for the slot, indexed by relic_pos, is passed to Init together with
            // the slot's info.
            var lv = DataMgr.Instance.UnlockPosLevelData[pos];
            if (posInfo == null)
            {
                // Empty slots get an entry with instance id 0, so Init always receives a non-null
                // info.
                posInfo = new UserRelicPosInfo(pos, 0);
            }
            item.Init(lv, posInfo);
        }
    }

    private void OnClickItem(object sender, int pos)
    {
        ShowPos(true, sender as RelicChangeItem);
    }

    void ShowPos(bool show, RelicChangeItem item = null)
    {
        var cInfo = DataMgr.CurCastleInfo;
        // The popup is chosen by whether the castle owns any relics: the selectable list (_pop)
        // when it does, the explanatory tip (_pop2) when it owns none.
        List<CityRelicInfo> cityRelic = cInfo.RelicData.RelicInfos;

        if (cityRelic.Count > 0)
        {
            if (_pop.gameObject.activeSelf != show)
            {
                _pop.gameObject.SetActive(show);
            }

            if (show)
            {
                if (item != null)
                {
                    Vector3 pos = _pop.transform.localPosition;
                    Transform indicator = getChild(_pop.transform,"Jb");
                    Vector3 indicatorPos = indicator.localPosition;
                    // Slot 1 places the popup at y 0 with its arrow centred. Slots 2 and 3 drop it
                    // to y -225 and move the arrow to x -136 or x 136 under the chosen slot.
                    if (item.Pos == 1)
                    {                      
                        _pop.transform.localPosition = new Vector3(pos.x, 0, pos.z);
                        indicator.localPosition = new Vector3(0, indicatorPos.y,
                            indicatorPos.z);
                    }
                    else
                    {
                        _pop.transform.localPosition = new Vector3(pos.x, -225, pos.z);
                        if (item.Pos == 2)
                        {
                            indicator.localPosition = new Vector3(-136,
                                                        indicatorPos.y,
                                                        indicatorPos.z);
                        }
                        else
                        {
                            indicator.localPosition = new Vector3(136,
                                                        indicatorPos.y,
                                                        indicatorPos.z);
                        }
                    }
                }
                // The list is rebuilt on every show, so the item reference passed to each entry
                // always points at the clicked slot.
                InitReadyRelicList(cityRelic, item);
            }
            // The early return means _pop2 is never touched while the castle owns relics.
            return;
        }
        if (show)
        {
            if (item != null)
            {
                Vector3 pos2 = _pop2.transform.localPosition;
                Transform indicator2 = getChild(_pop2.transform,"Jb");
                Vector3 indicator2Pos = indicator2.localPosition;
                // Same placement as the list popup, with different offsets: y 55 for slot 1 and y
                // -170 otherwise, with the arrow fixed at y 268.
                if (item.Pos == 1)
                {
                    _pop2.transform.localPosition = new Vector3(pos2.x, 55, pos2.z);
                    indicator2.localPosition = new Vector3(0, 268,
                                                indicator2Pos.z);
                }
                else
                {
                    _pop2.transform.localPosition = new Vector3(pos2.x, -170, pos2.z);
                    if (item.Pos == 2)
                    {
                        indicator2.localPosition = new Vector3(-136,
                                                   268,
                                                    indicator2Pos.z);
                    }
                    else
                    {
                        indicator2.localPosition = new Vector3(136,
                                                      268,
                                                    indicator2Pos.z);
                    }
                }
            }
            InitTipPanel();
        }
        // Unlike the branch above, activation here happens after positioning and filling, and it
        // also runs when hiding.
        if (_pop2.gameObject.activeSelf != show)
        {
            _pop2.gameObject.SetActive(show);
        }
    }
    void InitTipPanel()
    {
        var label = getElement<UILabel>(_pop2, "Tip/Lbl_info1");
        label.text = I18N.T("relic_info_7");

        label = getElement<UILabel>(_pop2, "Tip/Lbl_info2");
        label.text = I18N.T("relic_info_8");

        label = getElement<UILabel>(_pop2, "Tip/Lbl_info3");
        label.text = I18N.T("relic_info_9");

        label = getElement<UILabel>(_pop2, "Tip/Lbl_info4");
        label.text = I18N.T("relic_info_10");
    }
    /// <summary>
    /// Validation callback for a picker entry. The pick is rejected with a notice when another slot
    /// already holds a relic of the same SubType, while re-picking for the same slot is allowed.
    /// </summary>
    bool OnClickRelic(UserRelicPosInfo posInfo)
    {
        var sourceRelics = GetRelicPosInfoTarget();
        var index = sourceRelics.FindIndex(item => item.SubType == posInfo.SubType && item.relic_pos != posInfo.relic_pos);
        if (index > -1)//选择了好几个相同的圣器
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("relic_36"), false);
            return false;
        }
        return true;
    }
    void OnRelicAnimationComplete(UserRelicPosInfo posInfo)
    {
        for (int i = 0, length = _relicChangeItems.Length; i < length; i++)
        {
            // If the picked instance already sits in a different slot, that slot is cleared first,
            // so the relic moves instead of appearing twice.
            if (_relicChangeItems[i].Pos != posInfo.relic_pos && 
                _relicChangeItems[i].RelicInsId > 0 && 
                _relicChangeItems[i].RelicInsId == posInfo.this_id)
            {
                HideRelicInfo(new UserRelicPosInfo(_relicChangeItems[i].Pos, _relicChangeItems[i].RelicInsId));
                break;
            }
        }
        // After updating the visuals, the popup is reopened for the target slot, Refresh rebuilds
        // _relicPosInfo and the attribute cards from the slots, and ToggleButton recomputes the
        // button state from that list.
        ShowRelicInfo(posInfo);
        ShowPos(true, _relicChangeItems.FirstOrDefault(item => item.Pos == posInfo.relic_pos));
        Refresh();
        ToggleButton();
    }

    protected override string[] FxPaths
    {
        get
        {
            // Two effect paths per slot: the add effect under circle_lock and the switch effect
            // under icon_active, for Sun, Moon and Star.
            return new[]
            {
                "Mid/relicsWorship/relicsSun/circle_lock/add/FX_Add", 
                "Mid/relicsWorship/relicsMoon/circle_lock/add/FX_Add", 
                "Mid/relicsWorship/relicsStar/circle_lock/add/FX_Add",
                "Mid/relicsWorship/relicsSun/icon_active/Fx_switch",
                "Mid/relicsWorship/relicsMoon/icon_active/Fx_switch",
                "Mid/relicsWorship/relicsStar/icon_active/Fx_switch"
            };
        }
    }
    void HideRelicInfo(UserRelicPosInfo posInfo)
    {
        Transform posTrans = null;
        RelicChangeItem item = null;
        // Positions 1–3 map to the Sun, Moon and Star nodes and to slot indices 0–2. Any other
        // value leaves posTrans null.
        switch (posInfo.relic_pos)
        {
            case 1:
                posTrans = getChild("Mid/relicsWorship/relicsSun");
                item = _relicChangeItems[0];
                break;
            case 2:
                posTrans = getChild("Mid/relicsWorship/relicsMoon");
                item = _relicChangeItems[1];
                break;
            case 3:
                posTrans = getChild("Mid/relicsWorship/relicsStar");
                item = _relicChangeItems[2];
                break;
        }
        Transform activeTrans = getChild(posTrans,"icon_active");
        Transform lockTrans = getChild(posTrans,"circle_lock");
        activeTrans.gameObject.SetActive(false);
        lockTrans.gameObject.SetActive(true);
        if (item != null)
        {
            // Clearing the instance id removes the slot from GetRelicPosInfoTarget, which Refresh
            // uses to rebuild the pending list.
            item.RelicInsId = 0;
        }
    }
    void ShowRelicInfo(UserRelicPosInfo posInfo)
    {
        Log.I("relic", "{0} begin ShowRelicInfo pos {1} this_id {2}", GetType().Name, posInfo.relic_pos,
            posInfo.this_id);

        Transform posTrans = null;
        RelicChangeItem item = null;
        switch (posInfo.relic_pos)
        {
            case 1:
                posTrans = getChild("Mid/relicsWorship/relicsSun");
                item = _relicChangeItems[0];
                break;
            case 2:
                posTrans = getChild("Mid/relicsWorship/relicsMoon");
                item = _relicChangeItems[1];
                break;
            case 3:
                posTrans = getChild("Mid/relicsWorship/relicsStar");
                item = _relicChangeItems[2];
                break;
        }
        Transform activeTrans = getChild(posTrans,"icon_active");
        Transform lockTrans = getChild(posTrans,"circle_lock");
        // The slot is switched to its active look even when RelicId is 0, but only a nonzero
        // RelicId sets the icon, quality frame and instance id.
        activeTrans.SetActive(true);
        lockTrans.SetActive(false);
        int relicId = posInfo.RelicId;
        if (relicId != 0)
        {
            UISprite icon = getElement<UISprite>(activeTrans, "relicsIcon");
            UISprite quality = getElement<UISprite>(activeTrans, "box_quality");
            var tmpIcon = ConfigMgr.Instance.getValue(relicId, "icon", "relic_attribute");
            if (!string.IsNullOrEmpty(tmpIcon))
            {
                icon.spriteName = tmpIcon;
            }
            var tmpLv = ConfigMgr.Instance.getValue(relicId, "level", "relic_attribute");
            if (!string.IsNullOrEmpty(tmpLv))
            {
                // The quality frame sprite is derived from the relic's configured level string.
                quality.spriteName = RelicsDataMgr.Instance.GetQuality(tmpLv);
            }
            if (item != null)
            {
                item.RelicInsId = posInfo.this_id;
            }
        }
        Log.I("relic", "{0} end ShowRelicInfo pos {1} this_id {2}", GetType().Name, posInfo.relic_pos,
        posInfo.this_id);
    }

    private void InitReadyRelicList(List<CityRelicInfo> cityRelic, RelicChangeItem relicChangeItem)
    {
        // The table is cleared before each rebuild so entries from a previous popup don't pile up.
        _relicsTable.transform.RemoveAllChildImmediate(0);

        int count = 0;
        for (int i = 0, len = cityRelic.Count; i < len; i++)
        {
            var item = UnityEngineExtends.InstantiateObj(_relicsItem);
            if (item == null)
            {
                Log.ETag("relic", "relicsItem ins fail");
                continue;
            }

            count++;
            UIUsefulTool.SetGridChild(item, _relicsTable.transform, true);
          
            var component = new RelicChangeReadyItem(item);
            // Each entry reports back through three callbacks: OnClickRelic to validate a pick,
            // OnRelicAnimationComplete when the fly animation ends, and OnRelicTimeOut when it
            // expires.
            component.OnRelicAnimationComplete = OnRelicAnimationComplete;
            component.OnClickRelic = OnClickRelic;
            RelicChangeReadyItem relicChangeReadyItem = component;
            relicChangeReadyItem.Init(relicChangeItem,cityRelic[i],_flyRelics, OnRelicTimeOut);
        }

        // Pads the grid to a whole number of rows of three. With 7 entries, 3 - 7 % 3 = 2 and 2 %
        // 3 = 2, so two fillers are added. With 6 entries, 3 - 0 = 3 and 3 % 3 = 0, so none are
        // added.
        int tmp = 3 - count % 3;
        tmp %= 3;
        for (int i = 0; i < tmp; i++)
        {
            var item = UnityEngineExtends.InstantiateObj(_relicsItem);
            if (item == null)
            {
                Log.ETag("relic", "relicsItem ins fail");
                continue;
            }

            UIUsefulTool.SetGridChild(item, _relicsTable.transform, true);
            // Fillers are made almost fully transparent, so they take up a grid cell without being
            // visibly drawn.
            item.GetComponent<UIWidget>().alpha = 0.001f;
        }

        // Repositioning then resetting the scroll view keeps the list aligned to its start after
        // the contents change.
        _relicsTable.Reposition();
        _view.ResetPosition();
    }

    void OnRelicTimeOut(RelicChangeReadyItem item)
    {
        if (item != null)
        {
            item.Dispose();
        }
        // After an entry is disposed the table is laid out again so the gap closes.
        _relicsTable.Reposition();
        _view.ResetPosition();
    }

    void UpRelicsState()
    {
        for (int i = 0, count = _relicPosInfo.Count; i < count; i++)
        {
            UserRelicPosInfo info = _relicPosInfo[i];
            // Empty slots have nothing to expire, so no timer is made for them.
            if (info.this_id == 0)
            {
                continue;
            }
            int releaseTime = info.GetRelicsTime();
            // The tick runs every second. Starting from releaseTime 2, the calls move it to 1, 0
            // and -1, and the fourth call removes the entry and rebinds the slots. The callback
            // returns false from then on and true while counting. `info` is declared inside the
            // loop, so each closure tracks its own slot.
            _relicTimerIds.Add(TimerMgr.Instance.AddTimer(() =>
            {
                if (releaseTime < 0)
                {
                    _relicPosInfo.RemoveAll(x => x.relic_pos == info.relic_pos && x.this_id == info.this_id);
                    UpRelicsInfo();
                    return false;
                }
                releaseTime--;
                return true;
            }, 0f, 1f, 0f));
        }
    }

    private void CreateAttriChange()
    {
        Log.I("relic", "begin CreateAttriChange");
        // Each guard logs the end marker before returning, so begin/end pairs in the log stay
        // matched.
        if (_relicPosInfo.Count <= 0)
        {
            Log.I("relic", "end CreateAttriChange");
            return;
        }

        if (_attriModle == null)
        {
            Log.ETag("relic", "attriModle is null");
            Log.I("relic", "end CreateAttriChange");
            return;
        }

        var item = UnityEngineExtends.InstantiateObj(_attriModle);
        if (item == null)
        {
            Log.ETag("relic", "item is null");
            Log.I("relic", "end CreateAttriChange");
            return;
        }

        if (_cInfo == null)
        {
            Log.ETag("relic", "cInfo is null cityid {0}", DataMgr.CCastleGuid);
            Log.I("relic", "end CreateAttriChange");
            return;
        }
        item.SetParent(_attriGrid.transform,false);

        var lblTitle = getElement<UILabel>(item, "bg_box/Lbl_name");
        lblTitle.text = I18N.T("relic_27");
        UIGrid grid = getElement<UIGrid>(item, "grid");
        var label = getElement<UILabel>(grid.transform, "Lbl");
        var wgt = getElement<UIWidget>(item, "Bg");

        // Current values come from the castle's confirmed relics scaled by its relic, gold and
        // population buffs. Pending values come from the working list with the default multipliers
        // of 1.
        var currAttri = CreateAttri(_cInfo.RelicData.OblationRelics, _cInfo.BuffAttri.Relic_Attr_Add,
            _cInfo.BuffAttri.Relic_Attr_Gold_Add, _cInfo.BuffAttri.Relic_Attr_People_Add);
        var nextAttri = CreateAttri(_relicPosInfo);
        // With no pending relics, the current values are compared with themselves, so every line
        // shows as unchanged.
        if (nextAttri.Count <= 0)//没有圣器
        {
            nextAttri = currAttri;
        }
        List<string> attrs = CreateAttri(currAttri, nextAttri);
        for (int i = 0, iMax = attrs.Count; i < iMax; i++)
        {
            // The template label is filled, cloned into the grid and activated for each line. The
            // background's bottom anchor is re-pointed at each new clone with a -33 offset, so
            // after the loop it stretches below the last line.
            label.text = attrs[i];
            Transform labelClone = label.transform.InstantiateObj();
            labelClone.SetParent(grid.transform, false);
            labelClone.gameObject.SetActive(true);
            wgt.bottomAnchor.Set(labelClone, 0, -33f);
        }
        grid.Reposition();
        Log.I("relic", "end CreateAttriChange");
    }

    void DisposeTimer()
    {
        // A nonzero id means a countdown is live; resetting it to 0 keeps a repeated call from
        // removing a timer twice.
        if (_timerId > 0)
        {
            TimerMgr.Instance.RemoveTimer(_timerId);
            _timerId = 0;
        }
    }

    void CreateGroupAttriChange()
    {
        Log.I("relic", "begin CreateGroupAttriChange");
        // The group bonus needs all three slots filled in both the pending list and the castle's
        // current relics; either side having fewer than 3 skips the card.
        if (_relicPosInfo.Count < 3)
        {
            Log.I("relic", "the relic in oblation list less than 3 and is {0}", _relicPosInfo.Count);
            Log.I("relic", "end CreateGroupAttriChange");
            return;
        }
        var cInfo = DataMgr.CurCastleInfo;
        if (cInfo == null)
        {
            Log.I("relic", "end CreateGroupAttriChange");
            return;
        }
        List<UserRelicPosInfo> infos = cInfo.RelicData.OblationRelics;
        if (infos.Count < 3)
        {
            Log.I("relic", "the relics in oblation list less than 3 and is {0}", _relicPosInfo.Count);
            Log.I("relic", "end CreateGroupAttriChange");
            return;
        }
        if (_attriModle1 == null)
        {
            Log.ETag("relic", "attriModle1 is null");
            Log.I("relic", "end CreateGroupAttriChange");
            return;
        }

        var item = UnityEngineExtends.InstantiateObj(_attriModle1);
        if (item == null)
        {
            Log.ETag("relic", "attriModle1 ins fail");
            Log.I("relic", "end CreateGroupAttriChange");
            return;
        }
        item.SetParent(_attriGrid.transform,false);

        var lblTitle = getElement<UILabel>(item, "bg_box/Lbl_name");
        lblTitle.text = I18N.T("relic_42");
        var querty = getElement<UILabel>(item, "Lbl_desc");
        querty.text = _cInfo.RelicData.GetRelicGroupTitle(_relicPosInfo);

        var lblTime = getElement<UILabel>(item, "Lbl_1");
        int tm = _cInfo.RelicData.GetRelicGroupTime();
        // Any previous countdown is removed first, because this card is rebuilt on every Refresh.
        DisposeTimer();
        _timerId = TimerMgr.Instance.AddTimer(() =>
        {
            // Stops once the remaining time drops below 0 or the label is gone. Otherwise it shows
            // the formatted time and counts down one second per tick.
            if (tm < 0 || lblTime == null)
            {
                return false;
            }
            lblTime.text = UIUsefulTool.FormatTimeStr(tm);
            tm--;
            return true;
        }, 0f, 1f, 0f);

        UIGrid grid = getElement<UIGrid>(item, "grid");
        var label = getElement<UILabel>(grid.transform, "Lbl");
        var wgt = getElement<UIWidget>(item, "Bg");
        var valueS = GetValues(infos);
        var allAttris = new Dictionary<string, float>();
        // GetValues signals no valid group with key -1 and an empty string, so both checks must
        // pass before config is read. The current side applies the castle's relic buff, while the
        // pending side uses a multiplier of 1.
        if (valueS.Key != 0 && !string.IsNullOrEmpty(valueS.Value))
        {
            allAttris = GetAttributes(valueS.Key, valueS.Value, _cInfo.BuffAttri.Relic_Attr_Add);
        }
        valueS = GetValues(_relicPosInfo);

        var allAttrisS = new Dictionary<string, float>();
        if (valueS.Key != 0 && !string.IsNullOrEmpty(valueS.Value))
        {
            allAttrisS = GetAttributes(valueS.Key, valueS.Value);
        }
        // With no pending group bonus, the current one is compared with itself, so lines show as
        // unchanged instead of as removed.
        if (allAttrisS.Count <= 0)
        {
            allAttrisS = allAttris;
        }
        List<string> attrs = CreateAttri(allAttris, allAttrisS);
        if (attrs.Count == 0)
        {
            // If neither side yields a bonus line, the card that was already parented under the
            // grid is destroyed so no empty card is shown.
            UnityEngineExtends.DestroyImmediateObj(item);
            Log.I("relic", "end CreateGroupAttriChange");
            return;
        }
        for (int i = 0, iMax = attrs.Count; i < iMax; i++)
        {
            label.text = attrs[i];
            Transform labelClone = label.transform.InstantiateObj();
            labelClone.SetParent(grid.transform, false);
            labelClone.gameObject.SetActive(true);
            wgt.bottomAnchor.Set(labelClone, 0, -33f);
        }
        grid.Reposition();
        Log.I("relic", "end CreateGroupAttriChange");
    }

    /// <summary>
    /// 得到圣器高低属性
    /// </summary>
    private Dictionary<string, float> CreateAttri(List<UserRelicPosInfo> selectRelics,
        float relicsAdd = 1f, float attrGold = 1f, float attrPeople = 1f)
    {
        var attrs = new List<KeyValuePair<string, float>>();
        for (int i = 0, iMax = selectRelics.Count; i < iMax; i++)
        {
            var userRelicPos = selectRelics[i];
            // Each relic contributes gold/population attributes scaled by the gold and population
            // multipliers, plus common attributes scaled by relicsAdd. GetAllAttri merges the
            // collected pairs into one dictionary.
            attrs.AddRange(userRelicPos.GetGoldPopuAttribute(attrGold, attrPeople));
            attrs.AddRange(userRelicPos.GetCommonAttribute(relicsAdd));
        }
        return RelicsDataMgr.Instance.GetAllAttri(attrs);
    }

    private List<string> CreateAttri(Dictionary<string, float> currAttri, Dictionary<string, float> nextAttri)
    {
        var attrs = new List<string>();
        var names = currAttri.Keys.ToList();
        // Names keep current-first order, followed by names that exist only on the pending side,
        // so each attribute produces exactly one line.
        names.AddRange(nextAttri.Keys.ToList().FindAll(x=>!currAttri.Keys.Contains(x)));
        for (int i = 0, iMax = names.Count; i < iMax; i++)
        {
            var lblTxt = string.Empty;

            var perStr = string.Empty;
            string attrName = names[i];
            if (nextAttri.ContainsKey(attrName) && 
                currAttri.ContainsKey(attrName))
            {
                // Equal values use Mathf.Approximately to absorb float noise and are drawn in a
                // single colour without a delta.
                if (Mathf.Approximately(nextAttri[attrName], currAttri[attrName]))
                {
                    perStr = string.Format(I18N.T(names[i]), nextAttri[names[i]]);
                    lblTxt = string.Format("[FFD695]{0}[-]", perStr);
                }
                else if (nextAttri[attrName] > currAttri[attrName])
                {
                    perStr = I18N.T(attrName);
                    // A "%" suffix is added to the delta only when the localized format itself
                    // contains "%".
                    string isPer = perStr.Contains("%") ? "%" : string.Empty;

                    lblTxt = string.Format(perStr, nextAttri[names[i]]);
                    // The gain is shown in green as next minus current, formatted with "N2" and
                    // passed through TrimEndDotZero. With current 10 and next 12.5 the base text
                    // shows 12.5 followed by the green delta.
                    lblTxt += string.Format("[00F600](+{0}{1})[-]",
                        (nextAttri[attrName] - currAttri[attrName]).ToString("N2").TrimEndDotZero(),isPer);
                }
                else
                {
                    perStr = I18N.T(names[i]);
                    string isPer = perStr.Contains("%") ? "%" : string.Empty;

                    lblTxt = string.Format(perStr, nextAttri[names[i]]);
                    // The difference is already negative here, so the red delta carries its own
                    // minus sign.
                    lblTxt += string.Format("[FF0000]({0}{1})[-]",
                        (nextAttri[attrName] - currAttri[attrName]).ToString("N2").TrimEndDotZero(),isPer);
                }
            }
            else
            {
                perStr = I18N.T(names[i]);
                string isPer = perStr.Contains("%") ? "%" : string.Empty;

                if (currAttri.ContainsKey(names[i]))
                {
                    // An attribute lost entirely shows a value of 0 with the full current amount
                    // in red as a loss.
                    lblTxt = string.Format(perStr, 0);
                    lblTxt += string.Format("[FF0000](-{0}{1})[-]", currAttri[attrName],isPer);
                }
                else
                {
                    // An attribute that exists only on the pending side shows its full value as a
                    // green gain.
                    lblTxt = string.Format(perStr, nextAttri[attrName]);
                    lblTxt += string.Format("[00F600](+{0}{1})[-]", nextAttri[attrName], isPer);
                }
            }
            attrs.Add(lblTxt);
        }
        return attrs;
    }

    void UpRelicsInfo()
    {
        // Binding has to come first, because Refresh reads the slot items to rebuild
        // _relicPosInfo.
        BindRelicsPos();       
        Refresh();
    }

    void Refresh()
    {
        // From here on the working list mirrors the slots on screen, not the castle's stored data.
        _relicPosInfo = GetRelicPosInfoTarget();
        // The group card is built before the single card, so it appears first in the grid.
        _attriGrid.transform.RemoveAllChildImmediate(0);
        CreateGroupAttriChange();
        CreateAttriChange();
        // Reposition is looked up by its name string and run 0.02 seconds later, so renaming that
        // method would break this call without a compile error.
        Invoke("Reposition", 0.02f);
    }

    void ToggleButton()
    {
        var currRelics = GetRelicPosInfoSource();
        var changeRelics = GetRelicPosInfoTarget();

        // Checks every occupied pending slot. If a slot holds an id different from a nonzero id
        // currently in that position, a confirmed relic would be replaced. For example, current
        // (1,5) and pending (1,7) sets _showPop.
        _showPop = false;

        for (int i = 0, iMax = changeRelics.Count; i < iMax; i++)
        {
            var relic = changeRelics[i];
            if (relic.this_id > 0)
            {
                var oldRelic = currRelics.Find(item => item.relic_pos == relic.relic_pos);
                if (oldRelic != null && relic.this_id != oldRelic.this_id && oldRelic.this_id > 0)
                {
                    _showPop = true;
                    break;
                }
            }
        }

        EnableChangeBtn(false);
        // More pending entries than current ones means a slot was filled, which enables the
        // button. For example, current [(1,5)] and pending [(1,5),(2,9)] gives 1 < 2.
        if (currRelics.Count < changeRelics.Count)
        {
            EnableChangeBtn(true);
            return;
        }

        // Otherwise the button is enabled only if some current (pos, id) pair is missing from the
        // pending list, that is, if something moved or changed.
        for (int i = 0, iMax = currRelics.Count; i < iMax; i++)
        {
            var it = currRelics[i];
            int index = changeRelics.FindIndex(item => item.relic_pos == it.relic_pos && item.this_id == it.this_id);
            if (index == -1)
            {
                EnableChangeBtn(true);
                break;
            }
        }
    }

    void EnableChangeBtn(bool enable)
    {
        // The effect object follows the enabled state, and both are touched only when the state
        // actually changes.
        if (_relicsChangeBtn.isEnabled != enable)
        {
            _relicsChangeBtn.isEnabled = enable;
            _relicsChangeBtnFx.gameObject.SetActive(enable);
        }
    }

    #region 

    public Dictionary<string, float> GetAttributes(int lv,string field, float add = 1f)
    {
        var attributes = new List<KeyValuePair<string, float>>();
        // Reads the config cell at row lv and column field of relic_com_attribute. Parentheses are
        // removed, pairs are split on ';' and each pair on ':'. For example, "(a:150);(b:20)" with
        // a of type "2" yields a = 1.5 and b = 20, each then multiplied by add.
        var strContext = ConfigMgr.Instance.getValue(lv, field, "relic_com_attribute");
        strContext = strContext.Replace("(", string.Empty).Replace(")", string.Empty);
        var strAddAttrs = strContext.Split(';');
        for (int j = 0, jMax = strAddAttrs.Length; j < jMax; j++)
        {
            var attr = strAddAttrs[j].Split(':');
            // Entries with no ':' are logged and skipped; values are parsed with int.Parse, which
            // throws on non-integer text.
            if (attr.Length < 2)
            {
                Log.ETag("relic", "属性异常:{0}", strAddAttrs[j]);
                continue;
            }
            var attrName = attr[0];
            var attrType = ConfigMgr.Instance.getValue(attrName, "type", "attribute", true);
            float attrValue = int.Parse(attr[1]);

            if (attrType.Equals("2"))
            {
                attrValue *= 0.01f;
            }

            var keyValue = new KeyValuePair<string, float>(attrName, attrValue * add);
            attributes.Add(keyValue);
        }
        // GetAllAttri merges the collected pairs into the returned dictionary.
        return RelicsDataMgr.Instance.GetAllAttri(attributes);
    }

    KeyValuePair<int, string> GetValues(List<UserRelicPosInfo> infos)
    {
        Log.I("relic", "{0} begin GetValues", GetType().Name);
        // Key -1 with an empty string means "no group bonus"; callers reject it by checking the
        // string.
        var valueS = new KeyValuePair<int, string>(-1, string.Empty);
        var level = 0;
        for (int i = 0, iMax = infos.Count; i < iMax; i++)
        {
            var relicId = infos[i].RelicId;
            if (relicId == 0)
            {
                continue;
            }
            var tmpLv = ConfigMgr.Instance.getValue(relicId, "level", "relic_attribute");
            if (string.IsNullOrEmpty(tmpLv))
            {
                continue;
            }
            level += int.Parse(tmpLv);
        }

        // The configured levels of all relics are summed, and only totals from 3 to 18 qualify.
        if (level < 3 || level > 18)
        {
            Log.I("relic", "{0} end GetValues", GetType().Name);
            return valueS;
        }
        var relicsType = new int[3];
        for (int i = 0, iMax = infos.Count; i < iMax; i++)
        {
            int relicId = infos[i].RelicId;
            if (relicId == 0)
            {
                continue;
            }
            var tmpType = ConfigMgr.Instance.getValue(relicId, "type", "relic_attribute");
            if (string.IsNullOrEmpty(tmpType))
            {
                continue;
            }
            int type = int.Parse(tmpType);
            // Only types 1–3 are counted, in relicsType[type - 1]; other values are logged and
            // ignored.
            if (relicsType.Length >= type && type > 0)
            {
                relicsType[type - 1]++;
            }
            else
            {
                Log.ETag("relic", "未知类型:{0}", type);
            }
        }

        // Exactly three typed relics are required.
        if (relicsType[0] + relicsType[1] + relicsType[2] != 3)
        {
            Log.I("relic", "{0} end GetValues", GetType().Name);
            return valueS;
        }

        // The result is the level total plus a column name built as "c1" followed by the three
        // type counts. Levels 2, 3 and 4 with types 1, 1 and 3 give counts [2,0,1] and the result
        // (9, "c1201"), which GetAttributes then reads as its config column.
        valueS = new KeyValuePair<int, string>(level,
            string.Format("c1{0}{1}{2}", relicsType[0], relicsType[1], relicsType[2]));

        Log.I("relic", "{0} end GetValues", GetType().Name);
        return valueS;
    }
    void Reposition()
    {
        // Runs 0.02 seconds after Refresh, from the Invoke call by name, to lay out the attribute
        // cards.
        _attriGrid.Reposition();
    }

    #endregion
}
