/*
 * Shows the forge warehouse as three tabs (equipment, materials and gems), each listed into one
 * shared UITable by its own filler object. fillContent finds the item templates and panels by
 * path, builds the decompose and filter sub-panels hidden, and binds the tab toggles. Switching
 * tabs disposes every filler and builds a new one, so after a switch at most one filler field is
 * non-null. Checked equipment is sent for decomposition, and the server's answer closes the
 * decompose panel and opens a reward page. Filter tabs swap the material or gem filler's
 * ItemFilter and refill the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;


public class UIForgeWarehouse : UIBase
{
    // item
    private Transform _materialItem;
    private Transform _equipItem;
    private Transform _topTitle;

    // filler
    private GemFillerEx _gemFiller = null;
    private EquipFiller _equipFiller = null;
    private MaterialFillerEx _materialFiller = null;

    // comps
    private UITable _table;
    private UIScrollView _view;
    private UIToggle _currToggle;
    private Transform _transResolve = null;
    private EquipMulResolveComponent _equipMulResolve = null;
    private ForgeWareHourseFilterComponent _forgeWareHourseFilter = null;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data); 
        // Requests the WarehouseUI asset from the ui.ab bundle and hands it to the onLoadRes
        // callback.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", "WarehouseUI");
    }

    protected override void addEventListener()
    {
        // Gem updates are heard so the equipment list can be rebuilt; the three click events come
        // from the list item views.
        EventMgr.Instance.AddEventListener(EventName.GemUpdateRes, new EventMgr.CoreEventDelegate<EquipmentInfo>(NotifyUpdateGemResult));
        EventMgr.Instance.AddEventListener(EventName.WH_EquipItemClicked, new EventMgr.CoreEventDelegate<EquipFillItem>(OnEquipFillItemClicked));
        EventMgr.Instance.AddEventListener(EventName.WH_GemItemClicked, new EventMgr.CoreEventDelegate<GemFillItem>(OnGemFillItemClicked));
        EventMgr.Instance.AddEventListener(EventName.WH_MaterialItemClicked, new EventMgr.CoreEventDelegate<MaterialFillItem>(OnMaterialFillItemClicked));
    }

    protected override void removeEventListener()
    {
        // Fresh delegates are passed here. .NET delegates for the same method and target compare
        // equal, so these match the ones added if EventMgr looks them up by equality.
        EventMgr.Instance.RemoveEventListener(EventName.GemUpdateRes, new EventMgr.CoreEventDelegate<EquipmentInfo>(NotifyUpdateGemResult));
        EventMgr.Instance.RemoveEventListener(EventName.WH_EquipItemClicked, new EventMgr.CoreEventDelegate<EquipFillItem>(OnEquipFillItemClicked));
        EventMgr.Instance.RemoveEventListener(EventName.WH_GemItemClicked, new EventMgr.CoreEventDelegate<GemFillItem>(OnGemFillItemClicked));
        EventMgr.Instance.RemoveEventListener(EventName.WH_MaterialItemClicked, new EventMgr.CoreEventDelegate<MaterialFillItem>(OnMaterialFillItemClicked));
    }

    protected override void ServerRespNtf(ProtoBuf. IExtensible arg)
    {
        // Only decomposition responses are handled; any other message type gives null here and is
        // ignored.
        s2c_equip_decompose_response resp = arg as s2c_equip_decompose_response;
        if (resp != null)
        {
            // 关闭页面
            if (_equipMulResolve != null)
            {
                _equipMulResolve.Close(true);
            }

            List<EquipmentInfo> instructs = new List<EquipmentInfo>();
            // Each returned instance id is looked up in ForgeDataMgr, and ids it cannot find are
            // skipped. The reward list is therefore built only from the equipment still known
            // there.
            for (int i = 0; i < resp.equip_id.Count; i++)
            {
                uint equip_ins = resp.equip_id[i];
                EquipmentInfo info = ForgeDataMgr.Instance.GetEquip((int)equip_ins);
                if (info != null) instructs.Add(info);
            }

            List<RewardListItem> items = ForgeDataMgr.GetEquipDecomposeRewardList(instructs);
            UIMgr.Instance.OpenWithList(EUIPage.UI_Get_LiveNessBox, items);
        }
    }

    protected override void fillContent()
    {
        // These three transforms are templates passed to the fillers. RealCreate* builds a filler
        // only when the needed templates exist.
        _materialItem = getElement<Transform>("Item");
        _equipItem = getElement<Transform>("EquipItem");
        _topTitle = getElement<Transform>("Item_Top");
        
        _table = getElement<UITable>("Darg_panel/panel/Grid");
        _view = getElement<UIScrollView>("Darg_panel/panel");

        var btnReturn = getElement<UIButton>("Top/Btn_Return");
        btnReturn.onClick.Add(new EventDelegate(CloseWindow));

        var btnForge = getElement<UIButton>("Top/btnForge");
        var btnResolve = getElement<UIButton>("Top/btnResolve");

        //分解面板相关
        _transResolve = getChild("Top/btnResolve");

        SetButtonClickEvent(btnForge, ClickForge);
        SetButtonClickEvent(btnResolve, ClickResolve);

        // 初始化多属性面板
        var equipMulResolvePanel = getChild("decompose");
        // The decompose panel reports its resolve and quick-select buttons through these callbacks
        // and starts closed.
        _equipMulResolve = new EquipMulResolveComponent(equipMulResolvePanel);
        _equipMulResolve.OnClickResolve = ClickBtnResolve;
        _equipMulResolve.OnClickQuick = ClickBtnQuick;
        _equipMulResolve.Close(false);

        // 初始化筛选面板
        var forgeWareHourseFilter = getChild("Filter");
        // The filter panel starts hidden, and each tab switch re-initialises it with that tab's
        // filter type.
        _forgeWareHourseFilter = new ForgeWareHourseFilterComponent(forgeWareHourseFilter);
        _forgeWareHourseFilter.SetLocalPositionY(0);
        _forgeWareHourseFilter.OnClickTab = ClickFilterTab;
        _forgeWareHourseFilter.Show(false);

        var tabGroup = getElement<Transform>("Top_Group/Btn_all");
        // Tab order here decides which list each toggle opens; see Tabs_OnTabPanelClicked.
        BindToggleEvent(tabGroup);

        // 标题文字
        getElement<UILabel>("Top/TopBg/Label").text = I18N.T("btn_city_16");
        // >> 锻造界面页签
        getElement<UILabel>("Top_Group/Btn_all/Btn_material/Lbl_2").text = I18N.T("mail_5_material");
        getElement<UILabel>("Top_Group/Btn_all/Btn_gem/Lbl_3").text = I18N.T("forge_11");
        getElement<UILabel>("Top_Group/Btn_all/Btn_equip/Lbl_1").text = I18N.T("forge_12");
        // >> 仓库页签
        getElement<UILabel>("Top_Group/Btn_all/Btn_material/Sprite/Lbl_2").text = I18N.T("mail_5_material");
        getElement<UILabel>("Top_Group/Btn_all/Btn_gem/Sprite/Lbl_3").text = I18N.T("forge_11");
        getElement<UILabel>("Top_Group/Btn_all/Btn_equip/Sprite/Lbl_1").text = I18N.T("forge_12");
    }

    /// <summary>
    /// An item matches when the "type" value in item_material, read as a string, equals the tag as
    /// text. For example, tag 3 keeps items whose type is "3". A null item never matches.
    /// </summary>
    private bool MaterialItemFilter(ItemInfo item, int tg)
    {
        bool matched = false;
        if (item == null)
        {
        }
        else
        {
            // 筛选条件
            var type = ConfigMgr.Instance.getValue((int)item.Item_Id, "type", "item_material");
            matched = tg.ToString().Equals(type);
        }
        return matched;
    }

    /// <summary>
    /// Gem filtering is shifted by one against the tag: tag 2 keeps gems whose "senior" value in
    /// item_gem is "1". Tag 0 never reaches here because ClickFilterTab clears the filter for it.
    /// </summary>
    private bool GemItemFilter(ItemInfo item, int tg)
    {
        bool matched = false;
        if (item == null)
        {
        }
        else
        {
            // 筛选条件
            var type = ConfigMgr.Instance.getValue((int)item.Item_Id, "senior", "item_gem"); 
            matched = (tg - 1).ToString().Equals(type);
        }
        return matched;
    }

    private void ClickFilterTab(ForgeHourseFilterType type, TabPanelClickEventArgs arg)
    {
        // Toggle events fire both when a tab turns on and when it turns off; only the turn-on
        // event is acted on.
        if (!arg.Toggle.value)
        {
            return;
        }
        int tg = arg.Panel.GetTag<int>();
        if (type == ForgeHourseFilterType.Material)
        {
            // Tag 0 is the unfiltered tab, so the filter is removed and the filler shows
            // everything.
            if (tg == 0)
            {
                _materialFiller.ItemFilter = null;
            }
            else
            {
                // The lambda captures this call's tg, so each new tab builds a fresh predicate
                // bound to its own tag.
                _materialFiller.ItemFilter = (ItemInfo info) =>
                {
                    return MaterialItemFilter(info, tg);
                };
            }  
            // The table is refilled right away so the new filter shows.
            _materialFiller.Fill(_table);
        }
        else if (type == ForgeHourseFilterType.Gem)
        {
            if (tg == 0)
            {
                _gemFiller.ItemFilter = null;
            }
            else
            {
                _gemFiller.ItemFilter = (ItemInfo info) =>
                {
                    return GemItemFilter(info, tg);
                };
            }  
            _gemFiller.Fill(_table);
        }
        else
        {
            // The equipment list has no filter handling, so that case is only logged.
            Log.ETag("equip", "the func cant use");
        }
    }

    #region 多分解回调
    /// <summary>
    /// Quick select first clears every selection, then checks the candidates the filler offers.
    /// Items equipped on the body (InBody) are skipped, so they are never queued for decomposition.
    /// </summary>
    private void ClickBtnQuick()
    {
        if (_equipFiller != null)
        {
            _equipFiller.UnSelect();
            List<EquipFillItem> quickCheckItems = _equipFiller.QuickSelect();
            foreach (EquipFillItem item in quickCheckItems)
            {
                if (!item.InBody)
                {
                    item.Check(true);
                }
            }
        }
        else
        {
            Log.ETag("equip", "the equipfiller is null");
        }
    }

    private void ClickBtnResolve()
    {
        if (_equipFiller != null)
        {
            // The checked instance ids go to the server unchanged. The list is rebuilt later only
            // when the decompose response arrives in ServerRespNtf.
            List<int> equipInss = _equipFiller.GetCheckedEquips();
            if (equipInss != null)
            {
                // 请求分解
                C2S.c2s_equip_decompose_request(equipInss);
            }
            else
            {
                Log.ETag("equip", "no equip to decompose");
            }
        }
        else
        {
            Log.ETag("equip", "the equipfiller is null");
        }
    }
    #endregion


    #region 装备分解事件
    /// <summary>
    /// Leaving the equipment tab, or running out of equipment, hides both the resolve button and
    /// the decompose panel.
    /// </summary>
    private void CloseResolve()
    {
        _transResolve.SetActive(false);
        if (_equipMulResolve != null)
        {
            _equipMulResolve.Close(false);
        }
    }

    private void ClickResolve()
    {
        if (_equipMulResolve != null)
        {
            // The resolve button opens and closes the decompose panel with each press.
            _equipMulResolve.Toggle();
        }
    }

    private void ClickForge()
    {
        // The space page is closed along with this window before the forge page opens.
        Close();
        DataMgr.Instance.CloseSpacePage();
        UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
    }

    private void OnNoGem()
    {
        // The gem and material lists use the same text key when empty; the equipment list uses its
        // own key.
        DataMgr.Instance.whetherOpenSpacePage(0, "forge_29");
    }

    private void OnNoEquip()
    {
        // An empty equipment list also shuts the decomposition UI, since there is nothing to
        // select.
        CloseResolve();
        DataMgr.Instance.whetherOpenSpacePage(0, "forge_31");
    }

    /// <summary>
    /// Keeps the decompose panel's tip count in step with selections: each check adds one and each
    /// uncheck takes one away.
    /// </summary>
    private void OnCheckChanged(EquipFillItem equipFillItem)
    {
        if (_equipMulResolve != null)
        {
            if (equipFillItem.Checked)
            {
                _equipMulResolve.AddTipCount();
            }
            else
            {
                _equipMulResolve.SubstractTipCount();
            }
        }
        else
        {
            Log.ETag("equip", "_equipMulResolve is null");
        }
    }

    private void OnNoMaterial()
    {
        DataMgr.Instance.whetherOpenSpacePage(0, "forge_29");
    }

    public override void Dispose()
    {
        // Sub-panel and fillers are released before base.Dispose.
        if (_equipMulResolve != null)
        {
            _equipMulResolve.Dispose();
        }
        DisposeFiller();
        base.Dispose();
    }

    /// <summary>
    /// Fields are set back to null so the null checks in LateUpdate, ClickFilterTab and the quick
    /// and resolve handlers treat the fillers as gone.
    /// </summary>
    void DisposeFiller()
    {
        if (_equipFiller != null)
        {
            _equipFiller.Dispose();
            _equipFiller = null;
        }
        if (_gemFiller != null)
        {
            _gemFiller.Dispose();
            _gemFiller = null;
        }
        if (_materialFiller != null)
        {
            _materialFiller.Dispose();
            _materialFiller = null;
        }
    }
    #endregion


    #region 道具合成事件

    private void OnMaterialFillItemClicked(CoreEvent<MaterialFillItem> arg)
    {
        // The material's id is passed with MergeMaterial so the synthesis page opens in
        // material-merging mode; gem clicks below use MergeGem.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Item_Synthesis, new PopData(arg.Data.MaterialId, PopOperationType.MergeMaterial));
    }

    private void OnGemFillItemClicked(CoreEvent<GemFillItem> arg)
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Item_Synthesis, new PopData(arg.Data.GemId, PopOperationType.MergeGem));
    }
    #endregion


    #region 装备commom
    private void OnEquipFillItemClicked(CoreEvent<EquipFillItem> arg)
    {
        EquipFillItem equipItem = arg.Data;
        // Items with no equipment info are logged and ignored.
        if (equipItem == null || equipItem.EquipmentInfo == null)
        {
            Log.ETag("equip", "equipItem is null");
            return;
        }

        // Outside edit mode a click opens the details page. HasEquip is checked first so details
        // never open for an unknown instance.
        if (!equipItem.EditMode)
        {
            //进入详情面板
            int ins = (int)equipItem.EquipmentInfo.ins_id;
            if (ForgeDataMgr.Instance.HasEquip(ins))
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Equip_Details, ForgeDataMgr.Instance.GetEquip(ins));
            }
            else
            {
                Log.ETag("equip", "cant found the equip info {0}", ins);
            }
        }
        else
        {
            // In edit mode a click on equipped gear only shows the forge_82 notice.
            if (equipItem.InBody)
            {
                // 给一个提示，正在参战装备
                UIMgr.Instance.AddMainUINotify(I18N.T("forge_82"), false);
            }
        }
    }
    #endregion

    private void NotifyUpdateGemResult(CoreEvent<EquipmentInfo> arg)
         {
        // A gem update only matters while the equipment tab is active, and then the whole
        // equipment list is rebuilt.
        if (_currToggle.name == "Btn_equip")
        {
            RealCreateEquips();                
        }
    }

    private void CloseWindow()
    {
        // The return button and the back action both go through here, so both also close the space
        // page.
        Close();
        DataMgr.Instance.CloseSpacePage();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    private void BindToggleEvent(Transform tabGroup)
    {

        // Inactive toggles are included too. Each toggle's tag is its index in hierarchy order,
        // and Tabs_OnTabPanelClicked maps tags 0, 1 and 2 to equipment, materials and gems.
        UIToggle[] toggles = tabGroup.GetComponentsInChildren<UIToggle>(true);
        UiTabControls tabControl = new UiTabControls(new UIToggle[0]);
        tabControl.OnTabPanelClicked += Tabs_OnTabPanelClicked;
       
        for (int i = 0, len = toggles.Length; i < len; ++i )
        {
            tabControl.AddTab(toggles[i]).SetTag(i);
        }

    }

    private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
    {
        // Only the toggle that turned on is handled.
        if (args.Toggle.value == true)
        {
            int tag = args.Panel.GetTag<int>();
            switch (tag)
            {
                case 0:
                    //装备 
                    _transResolve.SetActive(true);
                    RealCreateEquips();
                    _forgeWareHourseFilter.Init(ForgeHourseFilterType.Equip);
                    break;
                case 1:
                    CloseResolve();
                    RealCreateMaterials();
                    _forgeWareHourseFilter.Init(ForgeHourseFilterType.Material);
                    break;
                case 2:
                    CloseResolve();
                    RealCreateGem();
                    _forgeWareHourseFilter.Init(ForgeHourseFilterType.Gem);
                    break;
                default:
                    CloseResolve();
                    Log.ETag("equip", "Tabs_OnTabPanelClicked unkown error");
                    break;
            }

            // The active toggle is saved so NotifyUpdateGemResult can tell which tab is showing.
            _currToggle = args.Toggle; 
            // After the refill the table is laid out again and the scroll view goes back to its
            // start, so the new list begins at its top.
            _table.Reposition();
            _view.ResetPosition();
        }
    }

    private void RealCreateGem()
    {
        // Every filler is disposed first, so only the gem filler lives after this call. Unity's
        // bool test on the transforms fails for null or destroyed objects.
        DisposeFiller();
        if (_materialItem && _topTitle)
        {
            _gemFiller = new GemFillerEx(_topTitle, _materialItem);
            _gemFiller.OnNoItem = OnNoGem;
        }
        if (_gemFiller == null)
        {
            Log.ETag("gem", "_gemFill is null");
        }
        else
        {
            _gemFiller.Fill(_table);
        }
    }

    private void RealCreateMaterials()
    {
        DisposeFiller();
        if (_equipItem && _topTitle)
        {
            // The material filler reuses the material template and the top title.
            _materialFiller= new MaterialFillerEx(_topTitle, _materialItem);
            _materialFiller.OnNoItem = OnNoMaterial;
        }
        if (_materialFiller == null)
        {
            Log.ETag("gem", "_equipFiller is null");
        }
        else
        {
            _materialFiller.Fill(_table);
        }
    }

    private void RealCreateEquips()
    {
        DisposeFiller();
        if (_equipItem && _topTitle)
        {
            _equipFiller = new EquipFiller(_topTitle, _equipItem);
            _equipFiller.OnNoEquip = OnNoEquip;
            // Check changes go to OnCheckChanged, which keeps the decompose panel's count up to
            // date.
            _equipFiller.OnCheckChanged = OnCheckChanged;  
        }

        if (_equipFiller == null)
        {
            Log.ETag("gem", "_equipFiller is null");
        }
        else
        {
            // Before the equipment fill, the table is set to one column and any UIWrapContentEx on
            // it is destroyed.
            UIWrapContentEx wrap = _table.GetComponent<UIWrapContentEx>();
            _table.columns = 1;
            
            if (wrap)
            {
                wrap.DestroyComponent();
            }

            _equipFiller.Fill(_table);
        }
    }


    /// <summary>
    /// Only the gem and material fillers get per-frame LateUpdate calls; the equipment filler gets
    /// none.
    /// </summary>
    protected override void LateUpdate()
    {
        base.LateUpdate();
        if (_gemFiller != null)
        {
            _gemFiller.LateUpdate();
        }
        if (_materialFiller != null)
        {
            _materialFiller.LateUpdate();
        }

    }
}
