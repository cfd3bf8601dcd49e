/*
 * Builds the castle appearance window. It has a center list of face items, a top area with the
 * selected item's name and building icon, and a bottom area with attributes, description, time
 * limit and an activate button. fillContent picks the starting selection from a face id passed as
 * the open argument, or from the first item, then fills all three areas. Each UiFaceItemCom cell
 * dispatches EID_SelectFaceIdChanged with its index when its toggle turns on, and
 * OnSelectFaceIdChanged redraws the other areas from that index. Activation uses one unit of the
 * selected item through ItemMgr.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 城堡装扮
/// </summary>
public class UiCityDressedUp : UIBase
{
    Transform _itemPrefab;
    Transform _propPrefab;
    UIButton _btnActivity;
    UIScrollView _scrollView;
    UIGrid _itemGrid;
    UIGrid _propGrid;
    int _curSelectIndex;
    int _curFaceId;
    List<int> _ids;
    UILabel _limit;

    /// <summary>
    /// Wrappers for the center-list cells. Each holds its own event subscription, so they are
    /// disposed before the list is rebuilt.
    /// </summary>
    List<UiFaceItemCom> _faces;

    public UiCityDressedUp() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "City_DressedUP_UI");
    }

    protected override void fillContent()
    {
        _ids = ItemMgr.Instance.GetAllCityDressItem();
        if (HasArg())
        {
            // The argument is taken as a city_face id, and the selection becomes the first item
            // whose buff column equals it as text; for example, face 3 matches buff "3". With no
            // match, _curSelectIndex keeps its prior value.
            _curFaceId = GetArgData<int>();
            //寻找默认选中的id
            for (int i = 0; i < _ids.Count; i++)
            {
                var skinId = ConfigMgr.Instance.getValue(_ids[i], "buff", "item_bag");
                if (skinId == _curFaceId + string.Empty)
                {
                    _curSelectIndex = i;
                    break;
                }
            }
        }
        else
        {
            if (_ids.Count > 0)
            {
                // With no argument, the first item's buff value becomes the face id. An empty list
                // leaves _curFaceId unchanged and selects index 0.
                _curFaceId = int.Parse(ConfigMgr.Instance.getValue(_ids[0], "buff", "item_bag"));
            }
            _curSelectIndex = 0;
        }
        var btnClose = getChild("Title/btn_Return");
        UIEventListener.Get(btnClose).onClick = CloseWindow;
        _itemPrefab = getChild("Center/item2");
        _propPrefab = getChild("Bottom/PropItem");
        _scrollView = getElement<UIScrollView>("Center/Scroll");
        _itemGrid = getElement<UIGrid>("Center/Scroll/itemGrid");
        _propGrid = getElement<UIGrid>("Bottom/PropGrid");
        var title = getElement<UILabel>("Title/lbl_Title");
        title.text = I18N.T("city_face_1");//外观
        _btnActivity = getElement<UIButton>("Bottom/Btn_jihuo");
        SetButtonClickEvent(_btnActivity, ClickActivity);
        var btnLabel = getElement<UILabel>("Bottom/Btn_jihuo/Lbl_Name");
        _limit = getElement<UILabel>("Bottom/limit_bg/limit");
        btnLabel.text = I18N.T("city_face_6");//激活
        // The top area is filled only when _ids holds the selected index.
        if (_curSelectIndex < _ids.Count)
        {
            InitTop(_ids[_curSelectIndex]);
        }
        InitCenter();
        // InitBottom receives the face id chosen above, so the selection must be settled before it
        // runs.
        InitBottom(_curFaceId);
    }

    void ClickActivity()
    {
        if (_curSelectIndex < _ids.Count)
        {
            var itemid = _ids[_curSelectIndex];
            var cnt = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemid);
            // Activation needs at least one of the selected item in the bag. Otherwise a dialog
            // shows the source text keyed by the face id.
            if (cnt < 1)
            {
                UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("zhuangban_laiyuan_" + _curFaceId));
                return;
            }
        }
        else
        {
            Log.ETag("citydress", "index out of index {0}/{1}", _curSelectIndex, _ids.Count);
            return;
        }
        var current = DataMgr.CurCastleInfo;
        if (null != current)
        {
            // When the castle already shows a face, a confirmation dialog is shown with
            // RealActivityFacade as its callback. Otherwise activation goes ahead directly with
            // the confirm value 1.
            if (current.FaceId > 0)
            {
                UIMgr.Instance.PopupDialog(RealActivityFacade, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("zhuangban_tips_1"));
            }
            else
            {
                RealActivityFacade(1);
            }
        }
        else
        {
            Log.ETag("citydress", "cannot get current castle infomartion:{0}", DataMgr.CCastleGuid);
        }
    }

    void RealActivityFacade(int ret)
    {
        // Only ret 1 sends the request; the direct call from ClickActivity passes 1.
        if (ret == 1)
        {
            if (_curSelectIndex < _ids.Count)
            {
                var itemid = _ids[_curSelectIndex];
                Log.I("citydress", "use item {0}", itemid);
                // Requests the use of one unit of the selected item through ItemMgr.
                ItemMgr.Instance.UseItem_Request(itemid, 1, "{}");
            }
            else
            {
                Log.ETag("citydress", "index out of index {0}/{1}", _curSelectIndex, _ids.Count);
            }
        }
    }

    void InitTop(int id)
    {
        var label = getElement<UILabel>("Top/waiguan/Label");
        label.text = I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "item_bag"));
        var icon = getElement<UISprite>("Top/waiguan/icon_jianzhu");
        // The item's buff column holds the city_face id, and that id's art_res column names the
        // building sprite.
        var skinIds = int.Parse(ConfigMgr.Instance.getValue(id, "buff", "item_bag"));
        icon.spriteName = ConfigMgr.Instance.getValue(skinIds, "art_res", "city_face");
    }

    protected override void addEventListener()
    {
        // Each listener added here is removed in removeEventListener with the same handler.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_SelectFaceIdChanged, OnSelectFaceIdChanged);
        EventMgr.Instance.AddEventListener<CastleFace>(ECoreEventType.EID_CurrentCastleFaceIdChanged, OnCurrentCastleFaceChanged);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_CityFaceItemChanged, OnCityFaceItemChanged);
        EventMgr.Instance.AddEventListener<CastleFace>(ECoreEventType.EID_CastleFaceLeftTimeChanged, OnCastleFaceLeftTimeChanged);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_SelectFaceIdChanged, OnSelectFaceIdChanged);
        EventMgr.Instance.RemoveEventListener<CastleFace>(ECoreEventType.EID_CurrentCastleFaceIdChanged, OnCurrentCastleFaceChanged);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_CityFaceItemChanged, OnCityFaceItemChanged);
        EventMgr.Instance.RemoveEventListener<CastleFace>(ECoreEventType.EID_CastleFaceLeftTimeChanged, OnCastleFaceLeftTimeChanged);
    }

    /// <summary>
    /// 当前激活的皮肤改变
    /// </summary>
    /// <param name="arg"></param>
    void OnCurrentCastleFaceChanged(CoreEvent<CastleFace> arg)
    {
        Log.DTag("citydress", "CurrentCastleFaceChanged");
        var sinfo = DataMgr.Instance.GetCastleInfoByGuid(arg.Data.CastleId);
        if (sinfo != null)
        {
            Log.DTag("citydress", "after changed the faceid is {0} lefttime is {1} endtime is {2} and curFaceId is {3}", sinfo.FaceId, sinfo.LeftTime, sinfo.EndTime, _curFaceId);
            // The activate button is disabled while the selected item is the one the castle now
            // uses.
            _btnActivity.isEnabled = !(_ids[_curSelectIndex] == sinfo.ItemId);
            UIMgr.Instance.AddMainUINotify(I18N.T("city_face_7"), false);
        }
    }

    void OnCastleFaceLeftTimeChanged(CoreEvent<CastleFace> arg)
    {
        Log.DTag("citydress", "CastleFaceLeftTimeChanged");
        // Updates for any castle other than the current one are ignored.
        if (DataMgr.CCastleGuid == arg.Data.CastleId)
        {
            // The running countdown is shown only when the selected face is the one reported.
            // Otherwise the selected item's full duration from effect_value is shown.
            if (_curFaceId == arg.Data.FaceId)
            {
                _limit.text = string.Format(I18N.T("city_face_5"), UIUsefulTool.FormatTimeStr(arg.Data.LeftTime));
            }
            else
            {
                var skinLimit = int.Parse(ConfigMgr.Instance.getValue(_ids[_curSelectIndex], "effect_value", "item_bag"));
                _limit.text = string.Format(I18N.T("city_face_5"), UIUsefulTool.FormatTimeStr(skinLimit));
            }
        }
    }

    void OnCityFaceItemChanged(CoreEvent<int> arg)
    {
        Log.DTag("citydress", "CityFaceItemChanged");
    }

    void OnSelectFaceIdChanged(CoreEvent<int> arg)
    {
        // arg.Data is the list index sent by UiFaceItemCom.OnChanged, which matches the position
        // used when the cell was created.
        _curSelectIndex = arg.Data;
        var skinId = ConfigMgr.Instance.getValue(_ids[_curSelectIndex], "buff", "item_bag");
        // An empty buff value sets _curFaceId to 0 and leaves the top, attribute and bottom areas
        // as they were.
        if (!string.IsNullOrEmpty(skinId))
        {
            _curFaceId = int.Parse(skinId);
            InitTop(_ids[_curSelectIndex]);
            InitProp(_curFaceId);
            InitBottom(_curFaceId);
        }
        else
        {
            _curFaceId = 0;
        }
        var info = DataMgr.CurCastleInfo;
        // Without current castle info, the button is disabled and the missing castle is logged.
        if (info != null)
        {
            _btnActivity.isEnabled = !(_ids[_curSelectIndex] == info.ItemId);
        }
        else
        {
            _btnActivity.isEnabled = false;
            Log.ETag("castle", "can not found current castle:{0}", DataMgr.CCastleGuid);
        }
    }
    /// <summary>
    /// 初始化属性
    /// </summary>
    void InitProp(int faceId)
    {
        // Old attribute rows are removed immediately, so the rebuild does not stack on rows from
        // the previous face.
        UnityEngineExtends.RemoveAllChildImmediate(_propGrid.transform);
        var atstr = ConfigMgr.Instance.getValue(faceId, "attr", "city_face");
        // Each parsed attribute gets one row; a row whose prefab copy fails is skipped.
        var attrs = atstr.ParseAttributes();
        for (int i = 0, imax = attrs.Count; i < imax; ++i)
        {
            var attr = attrs[i];
            var trans = UnityEngineExtends.InstantiateObj(_propPrefab);
            if (trans == null)
            {
                Log.ETag("castle", "_propPrefab ins fail");
                continue;
            }
            var bt = new UiFaceBuffCom(trans);
            bt.Init(attr);
            trans.SetGridChild(_propGrid.transform);
        }
        _propGrid.Reposition();
    }
    /// <summary>
    /// 初始化中间区域
    /// </summary>
    void InitCenter()
    {
        var title = getElement<UILabel>("Center/title_bg/title");
        title.text = I18N.T("city_face_2");
        InitItemGrid();
    }

    void DestroyAllFaces()
    {
        if (_faces != null)
        {
            for (int i = 0, imax = _faces.Count; i < imax; ++i)
            {
                _faces[i].Dispose();
            }
            _faces.Clear();
        }
    }

    void InitItemGrid()
    {
        UnityEngineExtends.RemoveAllChildImmediate(_itemGrid.transform);
        // Disposing the previous wrappers first removes their event listeners before the new cells
        // subscribe.
        DestroyAllFaces();
        for (int i = 0, imax = _ids.Count; i < imax; ++i)
        {
            var itemid = _ids[i];
            var item = ConfigMgr.Instance.getLine(itemid, "item_bag");
            // effect_value is read as the item's duration and passed to Init as leftTime.
            var lefttime = int.Parse(item["effect_value"]);
            var trans = UnityEngineExtends.InstantiateObj(_itemPrefab);
            if (trans == null)
            {
                Log.ETag("castle", "_itemPrefab ins fail");
                continue;
            }
            trans.SetGridChild(_itemGrid.transform);
            if (_faces == null)
            {
                _faces = new List<UiFaceItemCom>();
            }
            var face = new UiFaceItemCom(trans);
            // i is stored as the cell's index, so the toggle later reports the same position in
            // _ids.
            face.Init(itemid, lefttime, i, i == _curSelectIndex);
            _faces.Add(face);
        }

        // The grid layout and the scroll reset are deferred by 0.1 seconds after the cells are
        // added.
        TimerMgr.Instance.AddTimer(() =>
        {
            _itemGrid.Reposition();
            _scrollView.ResetPosition();
            return false;
        }, 0.1f, 0, 0);
    }
    /// <summary>
    /// 初始化底部区域
    /// </summary>
    /// <param name="faceId"></param>
    void InitBottom(int faceId)
    {
        var title = getElement<UILabel>("Bottom/title_bg/title");
        title.text = I18N.T("city_face_3");//当前皮肤
        var desc = getElement<UILabel>("Bottom/desc_bg/desc");
        if (_curSelectIndex < _ids.Count)
        {
            desc.text = string.Format(I18N.T("city_face_4"), I18N.T(ConfigMgr.Instance.getValue(_ids[_curSelectIndex], "key_name", "item_bag")));
        }
        else
        {
            Log.ETag("citydress", "_curindex out of index {0}", _curSelectIndex);
            desc.text = string.Empty;
        }
        var current = DataMgr.CurCastleInfo;
        // The remaining time is shown only when the passed face is the castle's active face and
        // time is left. Otherwise the selected item's configured duration is shown.
        if (faceId == current.FaceId && current.LeftTime > 0)
        {
            _limit.text = string.Format(I18N.T("btn_city_management_30") + ":{0}", UIUsefulTool.FormatTimeStr(current.LeftTime));
        }
        else if (_curSelectIndex < _ids.Count)
        {
            var skinLimit = int.Parse(ConfigMgr.Instance.getValue(_ids[_curSelectIndex], "effect_value", "item_bag"));
            _limit.text = string.Format(I18N.T("city_face_5"), UIUsefulTool.FormatTimeStr(skinLimit));
        }
        else
        {
            _limit.text = string.Empty;
        }
    }

    void CloseWindow()
    {
        Close();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }
}

/// <summary>
/// A row for one face attribute; it shows the attribute name and leaves the value label empty.
/// </summary>
public class UiFaceBuffCom : UiComponent
{
    readonly UILabel _lblProp;
    readonly UILabel _lblValue;

    public UiFaceBuffCom(Transform trans)
        : base(trans)
    {
        _lblProp = GetElement<UILabel>("prop");
        _lblValue = GetElement<UILabel>("value");
    }

    public void Init(AttributeItem item)
    {
        _lblProp.text = item.Name;
        _lblValue.text = string.Empty;
    }
}

/// <summary>
/// 城堡皮肤物品
/// </summary>
public class UiFaceItemCom : UiComponent
{
    readonly UISprite _sprIcon;
    /// <summary>
    /// _toggle, on the item child, marks the player's selection and drives OnChanged. _toggle2, on
    /// the cell root, marks the item the current castle uses.
    /// </summary>
    readonly UIToggle _toggle;
    readonly UIToggle _toggle2;
    readonly UILabel _lblName;
    readonly UILabel _lblCnt;
    int _itemid;
    int _index;

    public UiFaceItemCom(Transform trans)
        : base(trans)
    {
        _sprIcon = GetElement<UISprite>("item");
        _toggle = GetElement<UIToggle>("item");
        _toggle2 = trans.GetComponent<UIToggle>();
        _lblName = GetElement<UILabel>("item/lbl_Name");
        _lblCnt = GetElement<UILabel>("item/bg/cnt");
        _toggle.onChange.Add(new EventDelegate(OnChanged));
        // Each cell subscribes when it is constructed, so Dispose must be called to remove the
        // listener.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_CityFaceItemChanged, OnCityFaceItemChanged);
    }

    /// <summary>
    /// 选中改变
    /// </summary>
    void OnChanged()
    {
        // Only a toggle turning on dispatches the event, so deselecting the previous cell sends
        // nothing.
        if (_toggle.value)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_SelectFaceIdChanged, _index));
        }
    }

    public override void Dispose()
    {
        _toggle.onChange.Clear();
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_CityFaceItemChanged, OnCityFaceItemChanged);
    }

    void OnCityFaceItemChanged(CoreEvent<int> arg)
    {
        Log.DTag("citydress", "CityFaceItemChanged");
        _lblCnt.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(_itemid).ToPermil();
        // arg.Data is compared as an item id, so only the cell holding that item shows as in use.
        _toggle2.value = _itemid == arg.Data;
    }

    public void Init(int itemId, int leftTime, int index, bool selected = false)
    {
        _index = index;
        _itemid = itemId;
        _sprIcon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
        _lblName.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));
        _lblCnt.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId).ToPermil();
        _toggle.value = selected;
        var cuc = DataMgr.CurCastleInfo;
        // Reads CurCastleInfo.ItemId to mark whether this item is the one currently applied.
        _toggle2.value = cuc.ItemId == _itemid;
    }
}
