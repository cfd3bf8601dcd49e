/*
 * Gem inlay window for one piece of equipment, given as the window's argument data. fillContent
 * builds a filterable list of owned gems, the equipment's gem slot module, an info panel and a
 * filter bar, and afterFillContent fills the list. Clicking a gem in the list opens the inlay
 * popup for the smallest empty slot, and clicking a filled slot opens the removal popup. Each
 * inlay response from the server replaces the held equipment and re-initialises the slot module.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;
using LitJson;
using System;

public class UiInlayGem : UIBase
{
    private UITable _table;
    private UiInlayGemMoudle _inlayGemMoudle;
    private UiEquipInfoMoudle _equipInfoMoudle;
    private GemFillerEx _gemFiller;
    /// <summary>
    /// Equipment being edited; each inlay response replaces it, so later clicks use the server's
    /// state.
    /// </summary>
    private EquipmentInfo _equipInfo;
    private ForgeWareHourseFilterComponent _forgeWareHourseFilter;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "InlayGemUI");
    }

    protected override void fillContent()
    {
        _equipInfo = GetArgData<EquipmentInfo>();

        var click_return = getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(click_return, CloseWindow);

        UILabel m_Title = getElement<UILabel>("Top/TopBg/Label");
        m_Title.text = I18N.T("forge_17");

        var itemRoot = getElement<Transform>("Item");
        var itemRootTop = getElement<Transform>("Item_Top");
        _table = getElement<UITable>("Darg_panel/panel/Grid");
        // 组件位置微调
        var localPosition = _table.transform.localPosition;
        // Forces the table's y to 120 while keeping x and z.
        _table.transform.localPosition = new Vector3(localPosition.x, 120, localPosition.z);
        getElement<UILabel>("Mid/gem/Title/Label").text = I18N.T("forge_17");
        _gemFiller = new GemFillerEx(itemRootTop, itemRoot);
        // The filler calls this when it has no gems to show.
        _gemFiller.OnNoItem = OnNoGem;

        Transform jewel_Grid = getChild("Mid/gem/Jewel_Grid");
        _inlayGemMoudle = new UiInlayGemMoudle(jewel_Grid);
        // Assigned after the module is built, which is why UiInlayGemMoudle.Init copies the
        // callback to its items again.
        _inlayGemMoudle.ClickItem = ClickGemItem;

        Transform gem_infoTrans = getChild("Mid/info");
        _equipInfoMoudle = new UiEquipInfoMoudle(gem_infoTrans);
        // Without equipment data the slot and info modules stay uninitialised.
        if (_equipInfo != null)
        {
            _inlayGemMoudle.Init(_equipInfo);
            _equipInfoMoudle.Init(_equipInfo);
        }

        Transform filterTrans = getChild("Filter");
        _forgeWareHourseFilter = new ForgeWareHourseFilterComponent(filterTrans);
        _forgeWareHourseFilter.SetLocalPositionY(-210);
        _forgeWareHourseFilter.OnClickTab = ClickFilterTab;
        _forgeWareHourseFilter.Init(ForgeHourseFilterType.Gem);
        _forgeWareHourseFilter.Show(false);
    }

    /// <summary>
    /// Tag tg matches items whose "senior" value in the item_gem config equals tg - 1 as text, so
    /// tag 2 matches "1"; null items never match.
    /// </summary>
    private bool GemItemFilter(ItemInfo item, int tg)
    {
        bool success = false;
        if (item == null) return success;
        var type = ConfigMgr.Instance.getValue((int) item.Item_Id, "senior", "item_gem");
        success = (tg - 1).ToString().Equals(type);
        return success;
    }

    private void ClickFilterTab(ForgeHourseFilterType type, TabPanelClickEventArgs arg)
    {
        // Toggle-off events are ignored, so one tab switch refills the list once.
        if (!arg.Toggle.value) return;

        var tg = arg.Panel.GetTag<int>();
        // 筛选宝石
        if (type == ForgeHourseFilterType.Gem)
        {
            // Tag 0 clears the filter and shows every gem.
            if (tg == 0)
            {
                _gemFiller.ItemFilter = null;
            }
            else
            {
                _gemFiller.ItemFilter = info => (GemItemFilter(info, tg));
            }

            _gemFiller.Fill(_table);
            return;
        }

        // Filter types other than Gem only log an error.
        Log.ETag("equip", "the func cant use");
    }

    protected override void afterFillContent()
    {
        _gemFiller.Fill(_table);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<EquipmentInfo>(AppEvent.Adorn_Gem_response, NotifyUpdateGemResult);
        EventMgr.Instance.AddEventListener<GemFillItem>(AppEvent.UiInlayGem_ItemClicked, OnGemFillItemClicked);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<EquipmentInfo>(AppEvent.Adorn_Gem_response, NotifyUpdateGemResult);
        EventMgr.Instance.RemoveEventListener<GemFillItem>(AppEvent.UiInlayGem_ItemClicked, OnGemFillItemClicked);
    }

    private void OnNoGem()
    {
        DataMgr.Instance.whetherOpenSpacePage(0, "forge_29", false, -350);
    }

    private void OnGemFillItemClicked(CoreEvent<GemFillItem> arg)
    {
        ClickGemItem(arg.Data.GemId);
    }

    /// <summary>
    /// <para>接收后端镶嵌宝石返回信息</para>
    /// </summary>
    /// <param name="arg"></param>
    void NotifyUpdateGemResult(CoreEvent<EquipmentInfo> arg)
    {
        _equipInfo = arg.Data;
        if (_inlayGemMoudle != null)
        {
            _inlayGemMoudle.Init(_equipInfo);
        }
    }

    private void ClickGemItem(EquipmentInfo info, GemInfo gemInfo)
    {
        if (gemInfo == null)
        {
            Log.ETag("gem","gemInfo is null");
            return;
        }

        // Gem ID 0 marks an empty slot: a position at or past MaxHole, such as Pos 3 with MaxHole
        // 3, shows a notification, and any other empty slot only logs.
        if (gemInfo.GemId == 0)
        {
            EquipmentInfoExtendData exData = ProtocolExtend.GetExtendData(info);
            if (exData.MaxHole <= gemInfo.Pos)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("forge_41"));
            }
            else
            {
                Log.ETag("gem","no gem to outlay");
            }

            return;
        }

        Log.I("gem","弹出宝石拆除弹窗");
        JsonData data = new JsonData();
        // 镶嵌的位置
        data["pos"] = gemInfo.Pos;
        // 装备id
        data["equipId"] = (int) _equipInfo.ins_id;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Item_Synthesis, new PopData(gemInfo.GemId, PopOperationType.OutlayGem, data));   
    }

    /// <summary>
    /// Targets the smallest empty position; canInlay becomes false when any gem already on the
    /// equipment has the same Type as the clicked gem, and the popup receives that flag with the
    /// position and equipment ID.
    /// </summary>
    private void ClickGemItem(int gemId)
    {
        // 找到最小的空位置
        int pos = ProtocolExtend.GetGemEmptyPos(_equipInfo);
        Log.I("gem","弹出宝石镶嵌弹窗");
        JsonData data = new JsonData();
        GemInfo gemInfo = new GemInfo(pos);
        gemInfo.GemId = gemId;
        data["pos"]       = pos;
        data["equipId"]   = (int)_equipInfo.ins_id;
        // 判定是否属于同种类型宝石
        bool canInlay = true;
        GemInfo gem = new GemInfo(pos); gem.GemId = gemId;
        var exData = ProtocolExtend.GetExtendData(_equipInfo);
        var index = exData.Infos.FindIndex(item => item.Type == gem.Type);
        if (index > -1)
        {
            canInlay = false;
        }
        data["canInlay"] = canInlay;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Item_Synthesis, new PopData(gemId, PopOperationType.InlayGem, data));
    }

    /// <summary>
    /// Disposes the child modules before the base window.
    /// </summary>
    public override void Dispose()
    {
        if (_inlayGemMoudle != null) _inlayGemMoudle.Dispose();
        if (_equipInfoMoudle != null) _equipInfoMoudle.Dispose();
        if (_gemFiller != null) _gemFiller.Dispose();
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    private void CloseWindow()
    {
        DataMgr.Instance.CloseSpacePage();
        Close();
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();
        if (_gemFiller != null)
        {
            _gemFiller.LateUpdate();
        }
    }
}

/// <summary>
/// Gem slot module holding one UiEquipGemItem per child transform, numbered from 1 in child order.
/// </summary>
public class UiInlayGemMoudle
{
    private readonly List<UiEquipGemItem> _items = new List<UiEquipGemItem>();
    public Action<EquipmentInfo, GemInfo> ClickItem;

    public UiInlayGemMoudle(Transform trans)
    {
        for (int i = 0, imax = trans.childCount; i < imax; i++)
        {
            Transform child = trans.GetChild(i);
            var tmp = new UiEquipGemItem(child, i + 1);
            // In this window the callback is still null here, since it is assigned after
            // construction; Init copies it again.
            tmp.ClickItem = ClickItem;
            _items.Add(tmp);
        }
    }

    /// <summary>
    /// Returns false and leaves the items alone for null equipment; otherwise re-initialises every
    /// slot with the current callback.
    /// </summary>
    public bool Init(EquipmentInfo equipInfo)
    {
        bool ret = false;
        if (equipInfo == null)
        {
            Log.ETag("gem","equipInfo is null");
            return ret;
        }
        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            _items[i].ClickItem = ClickItem;
            _items[i].Init(equipInfo);
        }

        ret = true;
        return ret;
    }

    public void Dispose()
    {
        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            _items[i].Dispose();
        }
        // After clearing, a later Init or Dispose touches no items.
        _items.Clear();
    }
}
