/*
 * Detail page for one equipment item. It shows gem sockets, the main and refine properties, the
 * sub properties, the level and power, and buttons for refine, upgrade, quenching, enchant and
 * decompose. fillContent locates the template nodes and grids, then builds the gem module, both
 * attribute lists, the button bindings and the static labels. After that it sets the red dot on
 * button 1 from the refine condition. Three events keep the page current: a decompose success
 * closes it, a button status event toggles one button's red dot, and a gem update swaps in the new
 * EquipmentInfo and rebuilds the bindings and attributes. Dispose releases the modules and
 * attribute lists.
 */
using System.Collections.Generic;
using proto.new_message;

using UnityEngine;

public class UIEquipDetails : UIBase
{
    /// <summary>
    /// Replaced whenever a gem update event arrives, so button handlers read it at click time and
    /// open the newest data.
    /// </summary>
    private EquipmentInfo _equipInfo; 
    

    // 按钮
    private UIButton _quenching;
    private UIButton _upgrade;
    private UIButton _btnDecomposite;
    private UIButton _refine;
    private UIButton _fuMo;
   

    private UILabel _showPower;

    /// <summary>
    /// Row template handed to both AttributeList instances.
    /// </summary>
    private Transform _attrItem;
    /// <summary>
    /// Category title template handed to both AttributeList instances.
    /// </summary>
    private Transform _attrCatTitle;

    // 展示属性
    private UIGrid _attritGrid;

    private UIGrid _lastattritGrid;

    private UiInlayGemMoudle _inlayGemMoudle;

    private UiEquipInfoMoudle _equipmenInfoMoudle;

    /// <summary>
    /// Created on first use and reused across refreshes, so a gem update re-inits the same list
    /// instead of making a new one.
    /// </summary>
    AttributeList _attritGridList;
    AttributeList _lastattritGridList;


    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata,data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Forging_Equipped_DetailsUI");
    }


    /// <summary>
    /// These three subscriptions must match removeEventListener one for one, with the same event
    /// ids and handlers, or the handlers outlive the page.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>((int) USER_EVENT.WareHouseEquipmentDeCompositeSucc,
            NotifyDeCompositeResult);
        EventMgr.Instance.AddEventListener<EquipDetailBtnStatus>((int)CoreEventType.UpdateEquipDetailBtnStatus, OnEquipDetailBtnStatusChanged);
        EventMgr.Instance.AddEventListener<EquipmentInfo>((int)USER_EVENT.UpdateGemSuccess, NotifyUpdateGemResult);
    }

    protected override void fillContent()
    {
        _equipInfo = GetArgData<EquipmentInfo>();
        _attrItem = getElement<Transform>("attri");
        _attrCatTitle = getElement<Transform>("attriTips");
        _attritGrid = getElement<UIGrid>("Upper_BG/view/attributeGrid");
        _lastattritGrid = getElement<UIGrid>("Upper_BG/view2/attributeGrid");
        CreateGemTips();
        ShowAttri();
        ShowLastAttri();
        Bind();
        ShowKey();

        // A refine condition status of 0 turns the red dot on refine button 1 on; any other status
        // turns it off.
        var status = ForgeDataMgr.GetRefineConditionStatus((int) _equipInfo.item_id);
        // 注入按钮状态
        RefreshPoint(1, status != 0 ? 0 : 1);

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>((int) USER_EVENT.WareHouseEquipmentDeCompositeSucc, NotifyDeCompositeResult);
        EventMgr.Instance.RemoveEventListener<EquipDetailBtnStatus>((int)CoreEventType.UpdateEquipDetailBtnStatus, OnEquipDetailBtnStatusChanged);
        EventMgr.Instance.RemoveEventListener<EquipmentInfo>((int)USER_EVENT.UpdateGemSuccess, NotifyUpdateGemResult);

    }

    public override void ClickReturnBack()
    {
        Close();
    }

    private void NotifyUpdateGemResult(CoreEvent<EquipmentInfo> arg)
    {
        // The gem module is re-inited with the new data. BindEvent and both Show methods then read
        // the replaced _equipInfo.
        _equipInfo = arg.Data;
        if (_inlayGemMoudle != null)
        {
            _inlayGemMoudle.Init(_equipInfo);
        }
        BindEvent();
        ShowAttri();
        ShowLastAttri();
    }

    private void OnEquipDetailBtnStatusChanged(CoreEvent<EquipDetailBtnStatus> arg)
    {
        var btn = arg.Data.Id;
        var status = arg.Data.Status;
        RefreshPoint(btn, status);
    }
    private void RefreshPoint(int btn ,int status)
    {
        // Button n maps to the node "bottom/btn_n/Icon", so button 1 is "bottom/btn_1/Icon". A
        // missing node is ignored. A status of 1 shows the dot and any other value hides it.
        var point = getChild(string.Format("bottom/btn_{0}/Icon", btn))  ;
        if (point)
        {
            point.SetActive(status == 1);
        }
    }

    private void NotifyDeCompositeResult(CoreEvent<bool> arg)
    {
        Close();
    }
    public override void Dispose()
    {
        base.Dispose();

        // Each part is null-checked because it exists only once fillContent or BindEvent has run.
        if (_inlayGemMoudle != null)
        {
            _inlayGemMoudle.Dispose();
        }
        if (_equipmenInfoMoudle !=null)
        {
            _equipmenInfoMoudle.Dispose();
        }

        if (_lastattritGridList !=null)
        {
            _lastattritGridList.Dispose();
        }

        if (_attritGridList != null)
        {
            _attritGridList.Dispose();
        }
    }

    private void ShowKey()
    {

        var txt_Title = getElement<UILabel>("Title/lbl_Title");
        txt_Title.text = I18N.T("forge_40");
        var txt = getElement<UILabel>("Upper_BG/Label_1");
        txt.text = I18N.T("hero_29");
        txt = getElement<UILabel>("Upper_BG/Label_2");
        txt.text = I18N.T("hero_30");
        txt = getElement<UILabel>("Upper_BG/Title/Label");
        txt.text = I18N.T("forge_17");
        txt = getElement<UILabel>("bottom/btn_1/Label");
        txt.text = I18N.T("forge_18");
        txt = getElement<UILabel>("bottom/btn_2/Label");
        txt.text = I18N.T("btn_city_1");
        txt = getElement<UILabel>("bottom/btn_3/Label");
        txt.text = I18N.T("forge_19");
        txt = getElement<UILabel>("bottom/btn_4/Label");
        txt.text = I18N.T("forge_20");
        txt = getElement<UILabel>("Upper_BG/Label_3");
        txt.text = I18N.T("forge_strengthen_2");
    }

    // 创建宝石孔信息
    private void CreateGemTips()
    {
        var grid = getElement<Transform>("Upper_BG/Jewel_Grid");
        _inlayGemMoudle = new UiInlayGemMoudle(grid);
        _inlayGemMoudle.ClickItem = ClickItem;
        _inlayGemMoudle.Init(_equipInfo);

    }

    /// <summary>
    /// Sets the operation type before opening the inlay page, and passes the whole equipment rather
    /// than the clicked gem.
    /// </summary>
    private void ClickItem(EquipmentInfo equipInfo, GemInfo gemInfo)
    {
        ForgeDataMgr.Instance.OperationType = EquipOperationType.InlayGem;
        UIMgr.Instance.OpenWithObj(EUIPage.Ui_InlayGem, equipInfo);
    }

    /// <summary>
    /// Converts server properties using the attribute config's "type" column. Type "2" is a
    /// percentage, so a stored 1500 becomes 15. Type "1" keeps the raw value. Any other type is
    /// logged and dropped. A null or empty input returns an empty list.
    /// </summary>
    private List<AttributeList.PropertyItem> Convert2Property(List<EquipProperty> props)
    {
        var ret = new List<AttributeList.PropertyItem>();
        if (props == null || props.Count == 0)
        {
            Log.ETag("equip", "props is null");
        }
        else
        {
            for (int i = 0, imax = props.Count; i < imax; i++)
            {
                var typevalue = ConfigMgr.Instance.getValue(props[i].propertytype, "type", "attribute");
                if (typevalue == "2")  // 百分比） 
                {
                    ret.Add(new AttributeList.PropertyItem(props[i].propertytype, props[i].value*0.01f));
                }
                else if (typevalue == "1")
                {
                    ret.Add(new AttributeList.PropertyItem(props[i].propertytype, props[i].value));
                }
                else
                {
                    Log.ETag("equip", "unknown attribute type {0}", typevalue);
                }
               
            }
        }

        return ret;
    }



    private void ShowLastAttri()
    {
        var category = new AttributeList.PropertyCategory();
        var states = _equipInfo.sub_property;
        // The title is set only when sub properties exist, so an empty category gets neither a
        // title nor rows.
        if (states.Count > 0)
        {
            category.Title = I18N.T("hero_30");
        }
        category.Items = Convert2Property(states);

        if (_lastattritGridList == null)
        {
            _lastattritGridList = new AttributeList(_attrCatTitle, _attrItem);
        }
        _lastattritGridList.Init(_lastattritGrid, new List<AttributeList.PropertyCategory>(){category});
    }

    private void ShowAttri()
    {

        // Two categories are built, main properties first and refine properties second; each gets
        // a title only when it has entries.
        var cates = new List<AttributeList.PropertyCategory>();
        AttributeList.PropertyCategory cate1, cate5;

        var  attri1 = new AttributeList.PropertyCategory();
        attri1.Items = Convert2Property(_equipInfo.main_property);
        cate1 = attri1;
        if (_equipInfo.main_property.Count > 0)
        {
            cate1.Title = I18N.T("hero_29");
        }
        cates.Add(cate1);

        var attri2 = new AttributeList.PropertyCategory();
        attri2.Items = Convert2Property(_equipInfo.refine_property);
        cate5 = attri2;
        if (_equipInfo.refine_property.Count > 0)
        {
            cate5.Title = I18N.T("forge_strengthen_2");
        }
        cates.Add(cate5);

        if (_attritGridList == null)
        {
            _attritGridList = new AttributeList(_attrCatTitle, _attrItem);
        }
        _attritGridList.Init(_attritGrid, cates);
    }


    private void Bind()
    {


        // Buttons are looked up once here. BindEvent only rewires their handlers, so Bind must run
        // first.
        _refine = getElement<UIButton>("bottom/btn_1");
        _upgrade = getElement<UIButton>("bottom/btn_2");
        _btnDecomposite = getElement<UIButton>("Btn_details");
        _fuMo = getElement<UIButton>("bottom/btn_4");
        _quenching = getElement<UIButton>("bottom/btn_3");

        var tbtn = getElement<UIButton>("Title/btn_Close");

        // The close handler is added once in Bind rather than in BindEvent, so the gem update
        // refresh does not clear it.
        tbtn.onClick.Add(new EventDelegate(() => Close()));
        BindEvent();
    }

    private void BindEvent()
    {
        // All five click lists are cleared first, so BindEvent can run again on a gem update
        // without stacking duplicate handlers.
        _fuMo.onClick.Clear();
        _refine.onClick.Clear();
        _quenching.onClick.Clear();
        _upgrade.onClick.Clear();
        _btnDecomposite.onClick.Clear();
        var id = (int) _equipInfo.item_id;

        // Upgrade is disabled when this item id has no item_upgrade entry in suit_upgrade.
        var upgradeValue = ConfigMgr.Instance.getValue(id, "item_upgrade", "suit_upgrade");
        if (string.IsNullOrEmpty(upgradeValue))
        {
            _upgrade.isEnabled = false;
        }

        // Quenching is disabled from quality 6 upward.
        if (_equipInfo.quality >= 6)
        {
            _quenching.isEnabled = false;
        }


        // Quenching and upgrade open the same page; the OperationType set just before tells that
        // page which action to perform. Enchant opens its own page and sets no operation type.
        _quenching.onClick.Add(new EventDelegate(() =>
        {
            ForgeDataMgr.Instance.OperationType = EquipOperationType.EquipQuenching;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Equip_Upgrade,_equipInfo);
        }));

        _upgrade.onClick.Add(new EventDelegate(() =>
        {
            ForgeDataMgr.Instance.OperationType = EquipOperationType.EquipUpgrade;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Equip_Upgrade,_equipInfo);
        }));

        _refine.onClick.Add(new EventDelegate(() =>
        {
            ForgeDataMgr.Instance.OperationType = EquipOperationType.Refine;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Forging_Refining,_equipInfo);
        }));

        _fuMo.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Forging_EnchantingUI,_equipInfo);
        }));

        var infoGird = getChild("Upper_BG/info");

        // A new info module is made each time BindEvent runs, bound to the Upper_BG/info node.
        _equipmenInfoMoudle = new UiEquipInfoMoudle(infoGird);
       

        _equipmenInfoMoudle.Init(_equipInfo);
     

        SetButtonClickEvent(_btnDecomposite, ClickDecomposite);

        // 装备等级
        var txt = getElement<UILabel>("Upper_BG/attri_Level");
        // The label shows item_level from item_equipment. int.Parse throws if that entry is not an
        // integer.
        var levelShow = int.Parse(ConfigMgr.Instance.getValue(id, "item_level", "item_equipment"));
      
        txt.text =string.Format(I18N.T("forge_42"), levelShow);

        _showPower = getElement<UILabel>("Upper_BG/attri_Power");
        _showPower.color = Color.white;
        var equipItemBase = EquipItemBase.Parse(_equipInfo);
        // NGUI colour markup: [RRGGBB] starts a colour and [-] ends it, so the caption is drawn in
        // D4AC8C and the power value in 00F600.
        _showPower.text = string.Format("[{0}]{1}[-][{2}]{3}[-]", "D4AC8C", I18N.T("equip_info_6"), "00F600",
                                        equipItemBase.GetEquipPower());

    }



    private void ClickDecomposite()
    {
        // Opens the decompose page with the same equipment. Its success event comes back through
        // NotifyDeCompositeResult and closes this page.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Equip_Decomposite, _equipInfo);
    }


    

}

/// <summary>
/// Event payload for UpdateEquipDetailBtnStatus. Id is the button number used in the
/// "bottom/btn_n/Icon" path, and a Status of 1 shows that button's red dot.
/// </summary>
public class EquipDetailBtnStatus
{
    public int Id;
    public int Status;
}
