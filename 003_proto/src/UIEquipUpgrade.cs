/*
 * Builds the forge window for one equipment instance, either as an upgrade to the next item in
 * suit_upgrade or as a quenching that raises quality by one step, chosen by
 * ForgeDataMgr.Instance.OperationType when fillContent runs. Open requests the prefab asset, and
 * fillContent reads the EquipmentInfo argument, fills labels and the level badge, then routes to
 * CreateUpgradeItem or CreateQuenchingItem. Each route turns config values into attribute deltas
 * grouped in AttributeList categories, clones template rows into otherGrid and requirement rows
 * into needGrid, and then wires makeEquip to ForgeDataMgr.Instance.CreateEquip. The fields set in
 * fillContent are shared by every later helper, so those helpers rely on it having run first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using proto.new_message;
using Random = UnityEngine.Random;

public class UIEquipUpgrade : UIBase
{
    /// <summary>
    /// Row template for a single attribute line; it is passed with attriTips to the AttributeList
    /// constructor.
    /// </summary>
    private Transform updradeItem;
    private ItemInfo itemInfo;

    /// <summary>
    /// Template cloned once per row of the info list in otherGrid, such as the level change,
    /// quality change, gem slots and power.
    /// </summary>
    private Transform other;
    private Transform attriTips;

    /// <summary>
    /// Equipment being upgraded or quenched, read from the open arguments in fillContent and used
    /// by nearly every helper below.
    /// </summary>
    private EquipmentInfo equipInfo;

    private UIGrid attritGrid;
    private UIGrid otherGrid;

    //两个配置: 1.升级装备的装备条件 2. 当前装备 升级后 装备自带的属性
    //四个新窗口元素: 1.条件元素 提示 2. 装备属性窗口 3. 装备其他属性窗口 4.升级后的装备
    private Transform conditionItem;
    /// <summary>
    /// Holds one cloned conditionItem per requirement; the upgrade path repositions it after all of
    /// its rows are added.
    /// </summary>
    private UIGrid needGrid;
    /// <summary>
    /// Castle snapshot whose silver resource count is checked in CreateEquipConditionSilver.
    /// </summary>
    private UserCastleInfo castleInfo;
    /// <summary>
    /// Its click handlers are cleared and rebuilt by SetEquipMakeItem or SetEquipQuenchingItem, and
    /// isEnabled reflects whether the shown requirements are met.
    /// </summary>
    private UIButton makeEquip;
    /// <summary>
    /// Shows the upgrade duration under the button; the quenching path hides its parent object.
    /// </summary>
    private UILabel time;

    /// <summary>
    /// Built in fillContent from the tips and row templates, then filled with categories through
    /// Init by either route.
    /// </summary>
    private AttributeList _attributeMain;

    public UIEquipUpgrade()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        // The asset is delivered through the onLoadRes callback, so no content is built in this
        // method.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Forging_Equipped_UpgradeUI");//升级界面资源 
    }

    protected override void fillContent()
    {
        // Must come first, because every step below, including the helpers it calls, reads
        // equipInfo.
        equipInfo = this.GetArgData<EquipmentInfo>();
        castleInfo = DataMgr.CurCastleInfo;

        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_24");

        //属性窗口标题
        getElement<UILabel>("Upper_BG/Title1/Label").text = I18N.T("hero_26");
        getElement<UILabel>("Upper_BG/bottom/btn_Switch/Label").text = I18N.T("forge_23");
        getElement<UILabel>("Upper_BG/Title2/Label").text = I18N.T("forge_21");
        getElement<UILabel>("Upper_BG/Mid_Condition/lbl_PName").text = I18N.T("forge_22");

        //退出按钮
        getElement<UIButton>("Title/btn_Close").onClick.Add(new EventDelegate(Close));
        //装备升级icon
        var sprite = getElement<UISprite>("Upper_BG/spr_icon2");
        // This id indexes the item_equipment config for the icon, the name and the level, and is
        // the starting item for either route.
        int item_id = (int)equipInfo.item_id;
        sprite.spriteName = ConfigMgr.Instance.getValue(item_id, "icon", "item_equipment");
        sprite = getElement<UISprite>("Upper_BG/spr_icon2/ICON");
        sprite.spriteName = Utils.GetEquipQ((int)equipInfo.quality);
        var lbl_PName = getElement<UILabel>("Upper_BG/lbl_PName");
        lbl_PName.text = I18N.T(ConfigMgr.Instance.getValue(item_id, "key_name", "item_equipment"));


        updradeItem = getElement<Transform>("attri");
        other = getElement<Transform>("other");

        attriTips = getElement<Transform>("attriTips");

        otherGrid = getElement<UIGrid>("otherView/attributeGrid");
        attritGrid = getElement<UIGrid>("Upper_BG/view/attributeGrid");

        conditionItem = getElement<Transform>("Upper_BG/Item");
        needGrid = getElement<UIGrid>("Upper_BG/DragPanel/Panel/Grid");
        makeEquip = getElement<UIButton>("Upper_BG/bottom/btn_Switch");
        time = getElement<UILabel>("Upper_BG/bottom/btn_Switch/Time/lbl_Num");

        _attributeMain = new AttributeList(attriTips, updradeItem);

        // Only these two operation types build attribute and requirement content; any other type
        // still gets the level badge and the help button.
        if (ForgeDataMgr.Instance.OperationType == EquipOperationType.EquipUpgrade)
        {
            CreateUpgradeItem(item_id, (int)equipInfo.quality);
        }
        else if (ForgeDataMgr.Instance.OperationType == EquipOperationType.EquipQuenching)
        {
            CreateQuenchingItem(item_id, (int)equipInfo.quality);
        }

        ShowEquipLevel();

        UIButton helpBtn = getElement<UIButton>("Upper_BG/btn_Help");
        SetButtonPressEvent(
            helpBtn.gameObject,
            (go, pressed) =>
            {
                // Upgrade shows forge_50 and any other operation shows forge_51, shown while the
                // button is pressed and hidden on release.
                string tips = I18N.T(ForgeDataMgr.Instance.OperationType != EquipOperationType.EquipUpgrade ? "forge_51" : "forge_50");
                UIMgr.Instance.ExplainTips(tips, pressed, new Vector2(220, 300));
            });
    }

    public override void ClickReturnBack()
    {
        Close();
    }

    private void ShowEquipLevel()
    {
        // The level comes from config, and the label turns green when this instance is found in
        // any hero's EquipmentGroupInHeroBody list, otherwise white.
        var lbl_Level = getElement<UILabel>("Upper_BG/spr_icon2/Grade/Label");
        int level = int.Parse(ConfigMgr.Instance.getValue((int)equipInfo.item_id, "equip_level", "item_equipment"));
        lbl_Level.text = level.ToString();
        // Stays 0 when no hero wears the equipment; both the outer break and the colour test treat
        // only a positive key as found.
        int heroId = 0;
        List<int> keyList = new List<int>(HeroMgr.Instance.EquipmentGroupInHeroBody.Keys);
        for (int i = 0, imax = keyList.Count; i < imax; ++i)
        {
            List<EquipData> equipList = HeroMgr.Instance.EquipmentGroupInHeroBody[keyList[i]];
            for (int j = 0, jmax = equipList.Count; j < jmax; ++j)
            {
                if (equipList[j].equip != null && equipList[j].equip.ins_id == equipInfo.ins_id)
                {
                    heroId = keyList[i];
                    // Leaves only the inner loop; the heroId check below stops the outer one.
                    break;
                }
            }
            if (heroId > 0)
            {
                break;
            }
        }
        lbl_Level.color = heroId <= 0 ? Color.white : Color.green;
    }

    /// <summary>
    /// 升级属性变化
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="quality"></param>
    /// <returns></returns>
    private AttributeList.PropertyCategory CreateMainAttriChange(int equip, int nextEquip, int quality, int nextQuality)
    {
        //主属性加成
        var attribute = ForgeDataMgr.GetEquipMainAttribute(equip, quality);
        // Walks the next item's main attributes: a key that also exists now yields its change, a
        // new key yields its full value, and a key missing from the next list is dropped. Example:
        // attack 100 to 130 gives +30, a new defense of 20 gives +20, an unchanged value gives no
        // row.
        var nextAttribute = ForgeDataMgr.GetEquipMainAttribute(nextEquip, nextQuality);
        List<AttributeList.PropertyItem> items = new List<AttributeList.PropertyItem>();
        for (int i = 0, imax = nextAttribute.Count; i < imax; ++i)
        {
            var next = nextAttribute[i];
            var key = next.Key;
            var old = attribute.Find(it => it.Key == key);
            if (old != null)
            {
                var diff = next.Val - old.Val;
                if (Math.Abs(diff) > 0)
                {
                    items.Add(new AttributeList.PropertyItem(key, diff));
                }
            }
            else
            {
                items.Add(new AttributeList.PropertyItem(key, next.Val));
            }
        }
        // The title is set only when there are rows, so an empty category shows no header.
        AttributeList.PropertyCategory pc = new AttributeList.PropertyCategory();
        if (items.Count > 0)
        {
            pc.Title = I18N.T("hero_29");
        }

        pc.Items = items;

        return pc;
    }

    /// <summary>
    /// 升级相对于淬炼来说， 其他属性使用的是equipment表中的固有属性
    /// </summary>
    /// <param name="attributes"></param>
    /// <returns></returns>
    private List<StringFloatPair> ToPropertyItemList(List<EquipProperty> attributes)
    {
        // Scales each stored sub property by 0.01, so 250 becomes 2.5, before
        // CreateOtherAttriChange compares the list with GetEquipLastAttribute values.
        var list = ProtocolExtend.ToPropertyItemList(attributes);
        for(int i = 0; i < list.Count; ++i)
        {
            list[i].Val *= .01f;
        }
        return list;
    }

    /// <summary>
    /// 前一个装备数量不满足条件，显示红色
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    private bool CreateEquipConditionItem(int itemId, int num)
    {
        // Material requirement row: clones conditionItem into needGrid, fills icon, quality frame,
        // a name formatted with the material level, and a have/need count. It returns true when
        // the warehouse holds at least num. Example: have 3, need 5 shows "3/5" with the cross
        // sprite and returns false.
        var trans = UnityEngine.UnityEngineExtends.InstantiateObj(conditionItem);
        trans.SetParent(needGrid.transform, false);

        var icon = getElement<UISprite>(trans, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_material");
        var pp = getElement<UISprite>(trans, "Icon/Side");
        pp.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "quality", "item_material"));

        var nameLbl = getElement<UILabel>(trans, "Item_Name");
        nameLbl.text = string.Format(
            I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_material")),
            ConfigMgr.Instance.getValue(itemId, "lv", "item_material"));

        var num2 = getElement<UILabel>(trans, "Item_Info");
        int have_num = ItemMgr.Instance.GetWarehouseMaterialNum(itemId);
        // N0 adds group separators, so 12000 is shown as 12,000.
        num2.text = String.Format("{0:N0}/{1:N0}", have_num, num);
        var item_full = getElement<UISprite>(trans, "full");
        item_full.spriteName = have_num < num ? "pro_cha" : "pro_gou";
        // Attaches the material shop tip to the icon, using the owned count and the localized name
        // and description.
        ForgeDataMgr.ShopMaterialTips(
            icon.transform,
            have_num,
            nameLbl.text,
            I18N.T(ConfigMgr.Instance.getValue(itemId, "key_description", "item_material")));
        return have_num >= num ? true : false;
    }

    private void OnCallback(int ret)
    {
        // A result of 1 from the busy-queue dialog opens the speed-up page for this castle's equip
        // time bar, if one exists.
        if (ret == 1)
        {
            var bar = DataMgr.Instance.AllBars.Find(bar0 => bar0.CGuID == DataMgr.CCastleGuid && bar0.Type == TimeQueueType.Equip);
            if (bar != null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(bar));
            }
        }
    }

    private void CreateUpgradeItem(int equip, int quality)
    {
        // The next item id is read from the item_upgrade column; the same quality is passed twice
        // below, so only the item changes.
        int nextEquip = int.Parse(ConfigMgr.Instance.getValue(equip, "item_upgrade", "suit_upgrade"));
        //主属性需要变化，其他属性保持不变
        List<AttributeList.PropertyCategory> attrs = new List<AttributeList.PropertyCategory>();
        var upgradeAttributes = CreateMainAttriChange(equip, nextEquip, quality, quality);
        attrs.Add(upgradeAttributes);
        // 其他
        upgradeAttributes = CreateOtherAttriChange(quality, upgradeAttributes);
        attrs.Add(upgradeAttributes);

        // Both categories go into one attribute list; otherGrid is repositioned because rows were
        // cloned into it above.
        _attributeMain.Init(attritGrid, attrs);
        otherGrid.Reposition();

        //检测是否满足升级装备的条件
        CreateUpgradeNeedItem(equip);
    }

    /// <summary>
    /// 创建升级的材料窗口
    /// </summary>
    /// <param name="createEquip">当前装备id</param>
    private void CreateUpgradeNeedItem(int createEquip)
    {
        // Requirement rows are built before SetEquipMakeItem because the button's enabled state
        // comes from their result.
        bool allCon = CreateEquipConditionItem(createEquip);

        SetEquipMakeItem(createEquip, allCon);
        needGrid.Reposition();
    }

    /// <summary>
    /// 创建升级的条件item，并检查是否满足条件
    /// </summary>
    /// <param name="equip">当前装备id</param>
    /// <returns></returns>
    private bool CreateEquipConditionItem(int equip)
    {
        // Returns false without adding any row when suit_upgrade has no line for this item;
        // otherwise adds four rows: suit material, part material, level material and silver.
        bool needCon = false;

        Dictionary<string, string> config = ConfigMgr.Instance.getLine(equip + "", "suit_upgrade", true);
        if (config == null)
        {
            return needCon;
        }
        int material = int.Parse(config["material_suit"]);
        int num = int.Parse(config["num_suit"]);

        // Each row is created even if an earlier one fails, so every requirement stays visible.
        bool con1 = CreateEquipConditionItem(material, num);

        material = int.Parse(config["material_part"]);
        num = int.Parse(config["num_part"]);
        bool con2 = CreateEquipConditionItem(material, num);

        material = int.Parse(config["material_level"]);
        num = int.Parse(config["num_level"]);
        bool con3 = CreateEquipConditionItem(material, num);


        material = 5;//银两
        num = int.Parse(config["silver"]);
        bool con4 = CreateEquipConditionSilver(material, num);

        // True only when all four requirements are met.
        needCon = !con1 || !con2 || !con3 ? false : con4;

        return needCon;

    }

    /// <summary>
    /// 银两显示
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    private bool CreateEquipConditionSilver(int itemId, int num)
    {
        // Silver requirement row: icon and name come from item_bag, the quality frame is hidden
        // when Utils.GetQ returns an empty name, and the owned amount comes from the castle
        // resources. The count uses plain {0}/{1} formatting without separators.
        var trans = UnityEngine.UnityEngineExtends.InstantiateObj(conditionItem);
        trans.SetParent(needGrid.transform, false);

        var icon = getElement<UISprite>(trans, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
        var pp = getElement<UISprite>(trans, "Icon/Side");
        var nameLbl = getElement<UILabel>(trans, "Item_Name");


        // 品质资源中没有rare， 使用rare = Utils.GetQ();
        string rare = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
        pp.spriteName = rare;
        pp.gameObject.SetActive(!string.IsNullOrEmpty(rare));
        nameLbl.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));

        var num2 = getElement<UILabel>(trans, "Item_Info");
        long have_num = castleInfo.GetResNum("sliver");
        num2.text = String.Format("{0}/{1}", have_num, num);
        var item_full = getElement<UISprite>(trans, "full");
        item_full.spriteName = have_num < num ? "pro_cha" : "pro_gou";

        return have_num >= num ? true : false;
    }

    private void SetEquipMakeItem(int id, bool create)
    {
        // Clearing first keeps a rebuild from stacking a second handler on the button.
        makeEquip.onClick.Clear();
        makeEquip.isEnabled = create;

        // The bar reference is taken once here; each click reads its current IsBusy value.
        var bar = DataMgr.Instance.GetCityTimeBarInfo(
            DataMgr.CCastleGuid,
            TimeQueueType.Equip,
            0);

        // The duration comes from the suit_upgrade time column of the current item and is
        // formatted by FormatTimeStr.
        time.text = UIUsefulTool.FormatTimeStr(long.Parse(ConfigMgr.Instance.getValue(id.ToString(), "time", "suit_upgrade")));
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_24");
        getElement<UILabel>(makeEquip.transform, "Label").text = I18N.T("forge_23");
        // The next item's equip_level is later compared with the wearer's hero level.
        int nextEquip = int.Parse(ConfigMgr.Instance.getValue(id.ToString(), "item_upgrade", "suit_upgrade"));
        int NextequipLevel = int.Parse(ConfigMgr.Instance.getValue(nextEquip, "equip_level", "item_equipment"));
        makeEquip.onClick.Add(
            new EventDelegate(
                () =>
                {
                    // Null when hero_id matches no hero in heroGroup; that case skips the level
                    // check below.
                    var hero = HeroMgr.Instance.heroGroup.Find(x => x.heroID == equipInfo.hero_id);

                    // A busy equip queue is checked first; the dialog can lead to OnCallback
                    // opening the speed-up page.
                    if (bar != null && bar.IsBusy)
                    {
                        UIMgr.Instance.PopupDialog(OnCallback, I18N.T("forge_54"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("forge_55"));
                        return;
                    }

                    if (hero == null)
                    {
                        ForgeDataMgr.Instance.CreateEquip((int)equipInfo.ins_id, EquipOperationType.EquipUpgrade);
                    }
                    else
                    {
                        // Example: next level 30 with a hero at level 25 shows the warning and
                        // sends nothing; equal levels pass.
                        if (NextequipLevel > hero.heroLevel)
                        {
                            UIMgr.Instance.PopupDialog(null, I18N.T("prompt_info_43"), I18N.T("research_16"), I18N.T("forge_53"));
                            return;
                        }
                        ForgeDataMgr.Instance.CreateEquip((int)equipInfo.ins_id, EquipOperationType.EquipUpgrade);
                    }
                }));
    }

    private AttributeList.PropertyCategory CreateOtherAttriChange(int quality, AttributeList.PropertyCategory mainChange)
    {
        // Current sub properties, scaled by 0.01, are compared with GetEquipLastAttribute for the
        // same instance and quality, using the same delta rule as CreateMainAttriChange.
        var old = ToPropertyItemList(equipInfo.sub_property);
        var attributes = ForgeDataMgr.Instance.GetEquipLastAttribute((int)equipInfo.ins_id, quality);

        List<AttributeList.PropertyItem> items = new List<AttributeList.PropertyItem>();
        for (int i = 0, imax = attributes.Count; i < imax; ++i)
        {
            var next = attributes[i];
            var type = next.Key;
            var nextPro = old.Find(it => it.Key == type);
            if (nextPro != null)
            {
                if (Math.Abs(next.Val - nextPro.Val) > 0)
                {
                    items.Add(new AttributeList.PropertyItem(type, next.Val - nextPro.Val));
                }
            }
            else
            {
                items.Add(new AttributeList.PropertyItem(type, next.Val));
            }
        }

        Transform t = null;

        AttributeList.PropertyCategory pc = new AttributeList.PropertyCategory();
        if (items.Count > 0)
        {
            pc.Title = I18N.T("hero_30");
        }
        pc.Items = items;

        // First row shows the level transition as "origin->>next" from item_equipment.
        t = UnityEngine.UnityEngineExtends.InstantiateObj(other);
        t.SetParent(otherGrid.transform, false);
        string origin_level = ConfigMgr.Instance.getValue((int)equipInfo.item_id, "equip_level", "item_equipment");

        int nextEquip = int.Parse(ConfigMgr.Instance.getValue((int)equipInfo.item_id, "item_upgrade", "suit_upgrade"));
        string next_level = ConfigMgr.Instance.getValue(nextEquip, "equip_level", "item_equipment");
        SetOtherItemInfo(t, I18N.T("forge_33"), String.Format("{0}->>{1}", origin_level, next_level));


        t = UnityEngine.UnityEngineExtends.InstantiateObj(other);
        t.SetParent(otherGrid.transform, false);
        // The power gain adds the main and other categories' GetPower. Example: 12.4 + 3.3 = 15.7
        // rounds to 16 and shows "current(+16)"; a total of zero or less shows only the current
        // power.
        float power = mainChange.GetPower();
        power += pc.GetPower();
        int nextPower = UnityEngine.Mathf.RoundToInt(power);
        var item = EquipItemBase.Parse(equipInfo);
        string showStr = string.Empty;
        if (nextPower > 0)
        {
            showStr = string.Format("{0}(+{1})", StringExtend.ToPermil(item.GetEquipPower()), StringExtend.ToPermil(nextPower));
        }
        else
        {
            showStr = StringExtend.ToPermil(item.GetEquipPower());
        }

        SetOtherItemInfo(t, I18N.T("equip_info_6"), showStr);

        return pc;
    }

    //------------------------- 淬炼 --------------------------
    private void CreateQuenchingItem(int equip, int quality)
    {
        // Quenching keeps the item and raises quality by one, so the same equip id is passed on
        // both sides below.
        int nextQuality = quality + 1;//升级的品质应该是当前品质增加1个等级

        var attrs = new List<AttributeList.PropertyCategory>();
        var pc = CreateMainAttriChange(equip, equip, quality, nextQuality);
        attrs.Add(pc);

        _attributeMain.Init(attritGrid, attrs);

        // Runs after Init and adds the quality, gem slot and power rows to otherGrid.
        ShowOtherChange(quality, nextQuality, pc);

        //淬炼需要条件显示
        int needTech;
        bool research;
        // Button enablement uses only the material check; research decides whether the tech tip
        // replaces the button.
        var needCon = CreateQuenchingNeedItem(equip, quality, out needTech, out research);
        SetEquipQuenchingItem(needCon, !research, needTech);
    }

    private void SetOtherItemInfo(Transform item, string title, string value)
    {
        // The row template is expected to hold these two labels, the title and the value.
        var lbl = getElement<UILabel>(item, "Label_2_info6");
        lbl.text = title;

        lbl = getElement<UILabel>(item, "Label_2_info6_1");
        lbl.text = value;
    }

    
    private void ShowOtherChange(int quality, int nextQuality, 
        AttributeList.PropertyCategory upgradeAttributes)
    {
        var t = UnityEngine.UnityEngineExtends.InstantiateObj(other);
        // If cloning fails the error is logged and later rows are skipped, while rows already
        // added remain.
        if (t == null)
        {
            Log.ETag("equip", "ShowOtherChange other ins fail");
            return;
        }
        t.SetParent(otherGrid.transform, false);
        SetOtherItemInfo(t, I18N.T("forge_32"),
            string.Format("{0}->>{1}", 
            I18N.T(Utils.GetEquipQKey(quality)), I18N.T(Utils.GetEquipQKey(nextQuality))));

        t = UnityEngine.UnityEngineExtends.InstantiateObj(other);
        if (t == null)
        {
            Log.ETag("equip", "ShowOtherChange other ins fail");
            return;
        }
        t.SetParent(otherGrid.transform, false);
        // Gem slot counts per quality come from suit_quality_fix. Example: 2 slots now and 3 next
        // shows the forge_15 title with 2 and "(+1)"; no increase shows ui_report_27 with an empty
        // value.
        int slotcount = int.Parse(ConfigMgr.Instance.getValue(quality, "gem", "suit_quality_fix"));
        int nextcount = int.Parse(ConfigMgr.Instance.getValue(nextQuality, "gem", "suit_quality_fix"));
        if (nextcount <= slotcount)
        {
            SetOtherItemInfo(t, I18N.T("ui_report_27"), string.Empty);
        }
        else
        {
            SetOtherItemInfo(t, string.Format(I18N.T("forge_15"), slotcount), string.Format("(+{0})", nextcount - slotcount));
        }

        t = UnityEngine.UnityEngineExtends.InstantiateObj(other);
        t.SetParent(otherGrid.transform, false);
        
        // Unlike the upgrade path, the power gain here counts only the main attribute category.
        int nextPower = UnityEngine.Mathf.RoundToInt(upgradeAttributes.GetPower());
        var item = EquipItemBase.Parse(equipInfo);
        string showStr = string.Empty;
        if (nextPower > 0)
        {
            showStr = string.Format("{0}(+{1})", StringExtend.ToPermil(item.GetEquipPower()), StringExtend.ToPermil(nextPower));
        }
        else
        {
            showStr = StringExtend.ToPermil(item.GetEquipPower());
        }
        SetOtherItemInfo(t, I18N.T("equip_info_6"), showStr);
    }

    /// <summary>
    /// 创建淬炼需要的材料
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="quality"></param>
    /// <returns></returns>
    private bool CreateQuenchingNeedItem(int equip, int quality, out int needTech, out bool research)
    {
        // Scans suit_quenching for the first row whose position and quality match; with no match,
        // material, num and needTech stay 0 and a requirement row is still built from them.
        string position = ConfigMgr.Instance.getValue(equip, "type", "item_equipment");
        var configTable = ConfigMgr.Instance.getTable("suit_quenching");
        var keys = new List<string>(configTable.Keys);

        int material = 0;
        int num = 0;
        needTech = 0;
        for (int i = 0, imax = keys.Count; i < imax; ++i)
        {
            var info = configTable[keys[i]];
            if (info["position"].Equals(position) && info["quality"].Equals(quality.ToString()))
            {
                material = int.Parse(info["material"]);
                num = int.Parse(info["num"]);
                needTech = int.Parse(info["research"]);
                break;
            }
        }

        bool ret = CreateEquipConditionItem(material, num);
        // True only when the tech is known in cityTechnology and its state is RESEARCH_FINISH.
        research = DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(needTech)
            && DataMgr.Instance.TechMgr.cityTechnology[needTech].ReseState == (int)ResearchState.RESEARCH_FINISH;//已经研究了
        return ret;
    }

    private void SetEquipQuenchingItem(bool create, bool isShopTips, int tech_id)
    {
        makeEquip.onClick.Clear();
        // Materials decide enablement, and the time row is hidden because quenching shows no
        // duration.
        makeEquip.isEnabled = create;

        time.transform.parent.gameObject.SetActive(false);
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_25");
        getElement<UILabel>(makeEquip.transform, "Label").text = I18N.T("forge_26");
        var tips = getElement<UILabel>("lbl_Tips");
        // When research is unfinished the button is hidden and the tip names the tech inside an
        // NGUI colour tag.
        tips.gameObject.SetActive(isShopTips);
        if (isShopTips)
        {
            makeEquip.gameObject.SetActive(false);
            string techName = string.Format("[{0}]{1}[-]", "FF2200", 
                 I18N.T(ConfigMgr.Instance.getValue(tech_id,"key_1","Research")));
            string info = string.Format(I18N.T("forge_28"), techName);
            tips.text = info;
        }


        // Centres the button label, since the time row beside it is hidden.
        getElement<Transform>(makeEquip.transform, "Label").localPosition = Vector3.zero;

        makeEquip.onClick.Add(
            new EventDelegate(
                () =>
                {
                    // The quenching request is sent directly, with no busy-queue or hero level
                    // check as in the upgrade handler.
                    ForgeDataMgr.Instance.CreateEquip((int)equipInfo.ins_id, EquipOperationType.EquipQuenching);
                }));
    }

    //------------------------- 淬炼 --------------------------
}
