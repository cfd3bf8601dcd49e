/*
 * Builds the equipment refining screen from the EquipmentInfo passed to Open. fillContent fills
 * the header, then a row per fixed refine attribute, a tips row, a row per random attribute range,
 * and the material and silver cost rows for the next refine step. The fixed rows must be built
 * before the random rows, because they leave _maxRandom holding the last fixed attribute's cap,
 * which the random rows read. The refine button's enabled state is written by the attribute rows
 * and then by the cost step. Clicking it starts the refine or, while the castle's equipment queue
 * is busy, offers the speed-up screen.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using proto;
using proto.new_message;

//装备精炼界面
public class UIEquipRefin : UIBase
{
    /// <summary>
    /// Equipment being refined, read from the open argument in fillContent; its item_id drives
    /// every config look-up here.
    /// </summary>
    proto.new_message.EquipmentInfo _equipInfo;

    UnityEngine.Transform _conditionItem;
    UIGrid _needGrid;
    UserCastleInfo _castleInfo;
    UIButton _btnRefin;//精炼
    UILabel _time;
    UIButton _btnHelp1;//问号
    /// <summary>
    /// Current refine values, indexed in step with the attribute dictionaries' keys, so it needs at
    /// least as many entries as either dictionary has keys.
    /// </summary>
    List<proto.new_message.EquipProperty> _property;//属性
    /// <summary>
    /// Overwritten on each fixed-attribute row, so after the loop it holds the last key's cap,
    /// which bounds the random ranges.
    /// </summary>
    float _maxRandom = 0;
    UnityEngine.Transform _attrisItem;//属性条目
    UnityEngine.Transform _attriTips;
    UITable _attritGrid;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the screen prefab from the ui.ab bundle and hands it to onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Forging_RefiningUI");
        
    }
    protected override void fillContent() {
        getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_strengthen_1");
        var title1 = getElement<UILabel>("Upper/BG_2/Label_1");
        title1.text = I18N.T("forge_strengthen_2");
        var btnLabel = getElement<UILabel>("bottom/btn_Switch/Label");
        btnLabel.text = I18N.T("forge_strengthen_4");
        var tipsLabel = getElement<UILabel>("Upper/bg0/lbl_PName");
        tipsLabel.text = I18N.T("forge_strengthen_2");

        var materialLabel = getElement<UILabel>("Mid_Condition/bg0/lbl_PName");
        materialLabel.text = I18N.T("forge_22");

        // The open argument must be an EquipmentInfo, since item_id and quality are read from it
        // just below.
        _equipInfo = GetArgData<proto.new_message.EquipmentInfo>();
        _castleInfo = DataMgr.CurCastleInfo;

        getElement<UIButton>("Title/btn_Close").onClick.Add(new EventDelegate(Close));
        var spr_icon = getElement<UISprite>("Upper/BG_2/spr_icon2");
        var itemId = (int) _equipInfo.item_id;

        _attritGrid = getElement<UITable>("Upper/BG_2/view/attributeGrid");
        _attrisItem = getElement<Transform>("Upper/BG_2/attri");
        _attriTips = getElement<Transform>("Upper/BG_2/attriTips");




        spr_icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_equipment");
        spr_icon = getElement<UISprite>("Upper/BG_2/spr_icon2/ICON");
        spr_icon.spriteName = Utils.GetEquipQ((int) _equipInfo.quality);
        UILabel lbl_PName = getElement<UILabel>("Upper/lbl_PName");
        lbl_PName.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_equipment"));
        _conditionItem = getElement<Transform>("Item");
        _needGrid = getElement<UIGrid>("DragPanel/Panel/Grid");
        _btnRefin = getElement<UIButton>("bottom/btn_Switch");
        _btnRefin.isEnabled = false;
        SetButtonClickEvent(_btnRefin, ClickRefine);
        var lv = getElement<UILabel>("Upper/lbl_Lv");
        //替换为装备等级
        var level = int.Parse(ConfigMgr.Instance.getValue((int)_equipInfo.item_id, "equip_level", "item_equipment"));
        var lvStr = "Lv.{0}";
        lv.text = string.Format(lvStr, level);
        var power = getElement<UILabel>("Upper/lbl_Power");
        // NGUI colour tags: the caption is drawn in one colour and the power value in green,
        // closed by [-].
        power.text = string.Format("[{0}]{1}[-][{2}]{3}[-]", "D4AC8C", I18N.T("equip_info_6"), "00F600", EquipItemBase.Parse(_equipInfo).GetEquipPower().ToPermil());
       
        _time = getElement<UILabel>("bottom/btn_Switch/Time/lbl_Num");

        _btnHelp1 = getElement<UIButton>("Upper/bg0/Btn_1");

        // The pressed flag is passed through, so the tip follows the button's press state.
        SetButtonPressEvent(_btnHelp1.gameObject, (go,pressed) => {
            UIMgr.Instance.ExplainTips(I18N.T("forge_56"),pressed, new Vector2(220f, 300f), false);
        });
      
        _property = _equipInfo.refine_property;
        var equipElement = ForgeDataMgr.GetEquipRefineAttribute(itemId);
        Dictionary<string, float> element1 = GetKeyValue(equipElement);
        Dictionary<string, float> element2 = GetKeyValue(ForgeDataMgr.GetEquipRefineRandomAttribute(itemId));
        // Order matters: fixed rows set _maxRandom before the random rows use it, and the cost
        // step runs last.
        CreateUpgradeItem(element1);
        var randomInfoLabel = UnityEngineExtends.InstantiateObj(_attriTips);
        randomInfoLabel.SetParent(_attritGrid.transform,false);
        getElement<UILabel>(randomInfoLabel, "Label_2_info1").text = I18N.T("forge_strengthen_3");
        CreateUpgradeRandomItem(element2);
        CreateUpgradeItem(itemId);
    }

    void ClickRefine()
    {
        // A busy equipment queue means another equipment job is running, so a dialog is shown
        // instead of sending the refine.
        var barInfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Equip);
        if (barInfo != null && barInfo.IsBusy)
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("forge_54"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("forge_55"));
        }
        else
        {
            // The equipment is stored on DataMgr before the request is sent.
            DataMgr.Instance._CurrEquipmentInfo = _equipInfo;
            ForgeDataMgr.Instance.CreateEquip((int)_equipInfo.ins_id, EquipOperationType.Refine);
        }
    }

    void CreateUpgradeItem(int equipId)
    {
        var progress = ForgeDataMgr.GetRefineProgress(equipId);
        // The refine progress selects which suit_refine config line supplies the time and cost of
        // the next step.
        var oneConsumeData = ConfigMgr.Instance.getLine(progress, "suit_refine");
        //设置时间
       
        _time.text = UIUsefulTool.FormatTimeStr(long.Parse(oneConsumeData["time"]));

        // Adds a material row and a silver row to _needGrid from the same config line.
        CreateEquipConditionItem(oneConsumeData);
        var status = ForgeDataMgr.GetRefineConditionStatus(equipId);
        // The button is enabled only when the condition status is None.
        var enabled = (status == RefineConditionStatus.None);
        _btnRefin.isEnabled = enabled;
        _needGrid.Reposition();
    }

    protected void CreateEquipConditionItem(Dictionary<string, string> refineData)
    {
        if (refineData == null)
        {
            return;
        }
        // Each field is parsed with int.Parse, so a missing or non-numeric entry throws; a null
        // line adds no rows.
        var materialId = int.Parse(refineData["material"]);
        var needNum = int.Parse(refineData["num"]);
        var NeedSilver = int.Parse(refineData["siliver"]); 

        CreateEquipConditionItem(materialId, needNum);
        // The silver row looks up its icon and name under item id 5 in the item_bag config.
        CreateEquipConditionSilver(5, NeedSilver);
    }

    protected void CreateEquipConditionItem(int itemId, int num)
    {
        // Each row is a copy of the hidden _conditionItem template; if copying fails, the failure
        // is logged and the row is skipped.
        var t = UnityEngineExtends.InstantiateObj(_conditionItem);
        if (t == null)
        {
            Log.ETag("equip", "CreateEquipConditionItem _conditionItem ins fail itemid {0} num {1}", itemId, num);
            return;
        }
        t.SetParent(_needGrid.transform, false);
        var icon = getElement<UISprite>(t, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_material");
        var bg = getElement<UISprite>(t, "Icon/Side");
        bg.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "quality", "item_material"));
        var title = getElement<UILabel>(t, "Item_Name");
        title.text = string.Format(I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_material")),
            ConfigMgr.Instance.getValue(itemId, "lv", "item_material"));
        var count = getElement<UILabel>(t, "Item_Info");
        var storeNum = ItemMgr.Instance.GetWarehouseMaterialNum(itemId);
        // Shows stock against need with thousands separators, e.g. 1200 owned of 3000 gives
        // "1,200/3,000".
        count.text = $"{storeNum:N0}/{num:N0}";
        var chaGou = getElement<UISprite>(t, "full");
        // A cross sprite when stock is short of the need, a tick otherwise, including exactly
        // equal.
        chaGou.spriteName = storeNum < num ? "pro_cha" : "pro_gou";

       ForgeDataMgr.ShopMaterialTips(icon.transform,storeNum, 
            title.text, I18N.T(ConfigMgr.Instance.getValue(itemId, "key_description", "item_material")));
    }

    protected void CreateEquipConditionSilver(int itemId, int num)
    {
        var t = UnityEngineExtends.InstantiateObj(_conditionItem);
        if (t == null)
        {
            Log.ETag("equip", "CreateEquipConditionSilver _conditionItem ins fail itemid {0} num {1}", itemId, num);
            return;
        }
        t.SetParent(_needGrid.transform, false);
        var icon = getElement<UISprite>(t, "Icon");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId, "icon", "item_bag");
        var bg = getElement<UISprite>(t, "Icon/Side");
        string silverQ = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
        bg.spriteName = silverQ;       
        // The quality frame is hidden when the rare value gives no sprite name.
        bg.gameObject.SetActive(!string.IsNullOrEmpty(silverQ));
        var title = getElement<UILabel>(t, "Item_Name");
        title.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));
        var count = getElement<UILabel>(t, "Item_Info");
        // Silver stock comes from the current castle's resources, not from the warehouse used for
        // materials.
        long storeNum = _castleInfo.GetResNum("sliver");
        count.text = $"{storeNum:N0}/{num:N0}";
        var chaGou = getElement<UISprite>(t, "full");
        chaGou.spriteName = storeNum < num ? "pro_cha" : "pro_gou";
    }

    void OnCallback(int ret)
    {
        // Result 1 opens the speed-up screen for this castle's equipment queue bar, if that bar is
        // found.
        if (ret == 1)
        {

            var bar = DataMgr.Instance.AllBars.Find(bar1 => bar1.CGuID == DataMgr.CCastleGuid && bar1.Type == TimeQueueType.Equip);
            if (bar != null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(bar));
            }
        }
    }

    void CreateUpgradeItem(Dictionary<string,float> upgradeAttributes) {
        // Keys are copied to a list so that position i can also index _property.
        var keys = new List<string>(upgradeAttributes.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            var key = keys[i];
            _maxRandom = upgradeAttributes[key];
            var printBd = UnityEngineExtends.InstantiateObj(_attrisItem);
            printBd.SetParent(_attritGrid.transform, false);
            getElement<UILabel>(printBd,"Label_2_info1").color = Color.white;
            // The localised text's {0} becomes a colour switch plus the value, e.g. "Attack {0}"
            // with a stored value of 1250 renders as "Attack +12.50", the stored value being
            // hundredths.
            getElement<UILabel>(printBd, "Label_2_info1").text = string.Format("[{0}]" + I18N.T(_property[i].propertytype).Replace("{0}","[-][{1}]+{2:N2}")+"[-]", "C99E6D", "00F600",  _property[i].value*0.01f);
            getElement<UILabel>(printBd, "Label_2_info1_1").color = _maxRandom > 0 ? new Color(0f, 0.56078434f, 0.003921569f) : new Color(1f, 0.13333334f, 0f);
            // Cap shown in parentheses, e.g. 12.5 gives "(forge_63 text +12.50%)"; a cap of zero
            // or below gets no plus sign and a red colour.
            getElement<UILabel>(printBd, "Label_2_info1_1").text = string.Format("({0}{1}{2:N2}%)",I18N.T("forge_63"), _maxRandom > 0 ? "+" : string.Empty,
                _maxRandom);
            //当前值和上限相同则说明已经满了 不能精炼
            if (Mathf.Approximately(_property[i].value*0.01f,_maxRandom))
            {
                // The current value, in hundredths, equals the cap, so this attribute is already
                // full.
                _btnRefin.isEnabled = false;
            }
               
        }


    }

    void CreateUpgradeRandomItem(Dictionary<string, float> upgradeAttributes)
    {
        var keys = new List<string>(upgradeAttributes.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            Log.DTag("随机精炼属性","随机{0}", upgradeAttributes[keys[i]]);
            //随机区间[0.5~1.5]
            float minRandom = 0.5f * upgradeAttributes[keys[i]];
            // The random range runs from half to one and a half times the configured value, e.g. 4
            // gives 2.00 to 6.00.
            float maxRandom = 1.5f * upgradeAttributes[keys[i]];
            var printBd = UnityEngineExtends.InstantiateObj(_attrisItem);
            printBd.SetParent(_attritGrid.transform, false);
            // Only the part of the localised text before the first ASCII or full-width colon is
            // kept as the row label.
            getElement<UILabel>(printBd, "Label_2_info1").text = string.Format("{0}:", I18N.T(_property[i].propertytype).Split(':','：')[0]);
            //替换为展示第一条属性上限
            if (maxRandom > _maxRandom)
            {
                // When the upper bound would pass the fixed cap, the cap is shown instead, e.g. a
                // value of 10 with a cap of 12 shows "+5.00~12.00".
                getElement<UILabel>(printBd, "Label_2_info1_1").text = string.Format("{0}{1:N2}~{2:N2}", upgradeAttributes[keys[i]] > 0 ? "+" : string.Empty,minRandom,_maxRandom);
            }
            else
            {
                getElement<UILabel>(printBd, "Label_2_info1_1").text = string.Format("{0}{1:N2}~{2:N2}%", upgradeAttributes[keys[i]] > 0 ? "+" : string.Empty, minRandom,maxRandom);
            }

           getElement<UILabel>(printBd, "Label_2_info1_1").color = Color.green;
        }
    }

    Dictionary<string, float> GetKeyValue(List<EquipAttribute> attributes)
    {
        var dicAttribute = new Dictionary<string, float>();
        for (int i = 0; i < attributes.Count; i++)
        {
           // On a duplicate attriKey the later entry overwrites the earlier one, so the dictionary
           // can hold fewer keys than the list.
           dicAttribute[attributes[i].attriKey] = attributes[i].attriValue;
        }
        return dicAttribute;
    }
}
