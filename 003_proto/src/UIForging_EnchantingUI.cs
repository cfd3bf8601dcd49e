/*
 * Shows the enchant panel for one equipment item, with its icon, name, power and current
 * sub-attributes. The level slider, the number input and the +/- buttons all keep _enchatLevel
 * between 1 and MaxLv. They also refresh the material requirement row. The enchant button sends
 * the item's ins_id and the chosen level to ForgeDataMgr, and the result arrives as an
 * EnchantDataToUI event. ChangeArrtris then switches the panel to a result layout with the new
 * attributes, a power comparison and a save button that reopens equipment details with the new
 * data.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
using System;

/// <summary>
/// 附魔界面
/// </summary>
public class UIForging_EnchantingUI : UIBase
{
    /// <summary>
    /// Highest selectable enchant level. The input clamps to it, the + button stops at it, and the
    /// slider maps levels 1..MaxLv onto 0..1 in MaxLv - 1 steps.
    /// </summary>
    private readonly int MaxLv = 5; 
    /// <summary>
    /// Equipment as it was when the panel opened. It is not replaced after enchanting, so
    /// ChangeArrtris compares the new power against this state.
    /// </summary>
    private EquipmentInfo _equipInfo;

    /// <summary>
    /// 条件栏父对象
    /// </summary>
    private Transform _conditionItem;
    /// <summary>
    /// Holds the material requirement row before enchanting. ChangeArrtris clears it and reuses it
    /// for the new attribute rows.
    /// </summary>
    private UIGrid _needGrid;
    /// <summary>
    /// Used only after the result arrives, to hold the single power comparison row.
    /// </summary>
    private UIGrid _otherGrid;
    private UIGrid _attriGrid;

    private UIButton _btnFlesh;
    private UIButton _btnSave;

    private Transform _bottom2;

    private UIButton _btnHelp;
    private UIButton _btnLvhp;

    private UISlider _resSlider;
    private UIInput _inputNum;

    private Transform _addButotn;
    private Transform _reduceButotn;

    /// <summary>
    /// Template row cloned for every attribute line, both in the current list and in the result
    /// lists.
    /// </summary>
    private Transform _updradeItem;

    /// <summary>
    /// Level that the enchant button sends. It starts at 0 and takes a value from 1 to MaxLv once
    /// the input or the +/- buttons set it.
    /// </summary>
    private int _enchatLevel;

    /// <summary>
    /// source 'uidata'
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        // The element paths read in fillContent belong to the prefab loaded here.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Forging_EnchantingUI");
    }

    protected override void fillContent()
    {
        // Later lines dereference _equipInfo directly, so the panel has to be opened with an
        // EquipmentInfo argument.
        _equipInfo = GetArgData<EquipmentInfo>();

        ShowKey();

        getElement<UIButton>("Title/btn_Close").onClick.Add(new EventDelegate(Close));

        //---装备信息
        UISprite spr_equip_icon = getElement<UISprite>("spr_icon2");
        int item_id = (int)_equipInfo.item_id;
        spr_equip_icon.spriteName = ConfigMgr.Instance.getValue(item_id, "icon", "item_equipment");

        spr_equip_icon = getElement<UISprite>("spr_icon2/ICON");
        spr_equip_icon.spriteName = Utils.GetEquipQ((int)_equipInfo.quality);

        UILabel lbl_equip_name = getElement<UILabel>("spr_icon2/lbl_PName");
        lbl_equip_name.text = I18N.T(ConfigMgr.Instance.getValue(item_id, "key_name", "item_equipment"));

        UILabel lbl_power = getElement<UILabel>("spr_icon2/lbl_Power");
        // Uses NGUI [RRGGBB]...[-] color markup: the localized power caption in one color, then
        // the power value formatted by ToPermil in another.
        lbl_power.text = string.Format("[{0}]{1}[-][{2}]{3}[-]", "D4AC8C", I18N.T("equip_info_6")
            , "00F600", StringExtend.ToPermil(EquipItemBase.Parse(_equipInfo).GetEquipPower()));

        //属性
        _needGrid = getElement<UIGrid>("Title2/BG_2/View/Grid");

        _otherGrid = getElement<UIGrid>("Title4/BG_2/View/Grid");

        UILabel lbl_gridTitle = getElement<UILabel>("Title4/Label");
        lbl_gridTitle.text = I18N.T("forge_21");

        //普通附魔按钮
        _btnFlesh = getElement<UIButton>("bottom/btn_Switch");

        SetButtonClickEvent(_btnFlesh, () =>
        {
            // Sends whatever level the input, slider or buttons last set. The server result comes
            // back through the EnchantDataToUI event.
            ForgeDataMgr.Instance.EquipRefineOrEnchantmen((int)_equipInfo.ins_id, _enchatLevel);
        });

        _bottom2 = getChild("bottom2");

        _btnSave = getElement<UIButton>(_bottom2, "btn_2");

        _attriGrid = getElement<UIGrid>("BG/view/attributeGrid");

        _btnHelp = getElement<UIButton>("btn_Help");

        // The pressed flag is forwarded, so the tip follows the button's press state instead of
        // toggling on each click.
        SetButtonPressEvent(_btnHelp.gameObject, (go, pressed) =>
            {
                UIMgr.Instance.ExplainTips(I18N.T("forge_57"), pressed, new Vector2(220f, 300f), false);

            });

        _btnLvhp = getElement<UIButton>("Title3/btn_Help");
        
        SetButtonPressEvent(_btnLvhp.gameObject, (go, pressed) =>
            {
                UIMgr.Instance.ExplainTips(I18N.T("forge_58"), pressed, new Vector2(220f, -200f), false);
            });

        _updradeItem = getElement<Transform>("attri");

        _conditionItem = getElement<Transform>("Item");


        _addButotn = getElement<Transform>("Title3/SliderGroup/SliderPart/add_sp_b");
        _reduceButotn = getElement<Transform>("Title3/SliderGroup/SliderPart/add_sp_a");
        // Each button changes the level by one and writes it into the input, which then drives the
        // slider and the requirement text through OnInputChange.
        UIEventListener.Get(_addButotn).onClick = AddButotnFunc;
        UIEventListener.Get(_reduceButotn).onClick = SubtractButtonFunc;
        _resSlider = getElement<UISlider>("Title3/SliderGroup/SliderPart/Slider");
        _inputNum = getElement<UIInput>("Title3/SliderGroup/InputPart/Input");
        // Slider and input feed each other. A slider change writes a rounded level into the input,
        // and an input change writes the matching position back to the slider.
        _resSlider.onChange.Add(new EventDelegate(OnSliderChange));
        _inputNum.onChange.Add(new EventDelegate(OnInputChange));

        // This starting value of 1 goes through the input's onChange, so _enchatLevel becomes 1
        // and the slider moves to 0. UpdateUi then builds the requirement row with a need of 1,
        // which matches the level-1 cost.
        _inputNum.value = UIUsefulTool.NumberFormat(1);

        FillPropertyGrid(_equipInfo);

        UpdateUi();
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    void UpdateUi()
    {
        // Builds the requirement row and enables the enchant button only when the stock covers a
        // need of 1.
        CreateUpgradeNeedItem(1, (int)_equipInfo.pos);
    }
    /// <summary>
    /// Sets the static localized titles for the layout shown before enchanting. SecondPanelShow
    /// later overwrites the Title1 and Title2 texts.
    /// </summary>
    private void ShowKey()
    {

        UILabel label1 = getElement<UILabel>("Title/lbl_Title");
        label1.text = I18N.T("forge_strengthen_5");


        label1 = getElement<UILabel>("Title1/Label");
        label1.text = I18N.T("forge_strengthen_6");

        label1 = getElement<UILabel>("Title2/Label");
        label1.text = I18N.T("forge_22");

        label1 = getElement<UILabel>("Title3/Label");
        label1.text = I18N.T("forge_strengthen_7");

        label1 = getElement<UILabel>("bottom/btn_Switch/Label");
        label1.text = I18N.T("forge_strengthen_8");

        label1 = getElement<UILabel>("bottom2/btn_2/Label");
        label1.text = I18N.T("forge_strengthen_11");
    }

    protected override void addEventListener()
    {
        // Pairs with removeEventListener. Both pass the same method group, so the handler added
        // here is the one removed.
        EventMgr.Instance.AddEventListener<EquipmentInfo>(EventID.EnchantDataToUI, ChangeArrtris);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<EquipmentInfo>(EventID.EnchantDataToUI, ChangeArrtris);
    }

    /// <summary>
    /// 填充属性列表
    /// </summary>
    private void FillPropertyGrid(EquipmentInfo info)
    {
        FillGrid(info, _attriGrid);
        _attriGrid.Reposition();
    }
    /// <summary>
    /// 创建附魔条件
    /// </summary>
    private void CreateUpgradeNeedItem(int createEquip, int pos)
    {
        // Combines the two values into one number, e.g. createEquip 1 and pos 3 give 103.
        int equip = createEquip * 100 + pos;
        bool flag = CreateEquipConditionItem(equip);

        _btnFlesh.isEnabled = flag;
    }
    /// <summary>
    /// Input该变的时候改变值
    /// </summary>
    void OnInputChange()
    {
        UISlider Pro = _resSlider;
        UIInput input = _inputNum;
        // Empty text is ignored, so clearing the field leaves the level, the slider and the
        // requirement text unchanged.
        if (input.value != string.Empty)
        {
            _enchatLevel = int.Parse(input.value);
            // Clamps typed values, e.g. typing 9 gives 5 and typing 0 gives 1.
            if (_enchatLevel > MaxLv)
            {
                Log.DTag("train", "num > finallyResult,InputNumChange:{0}", MaxLv);
                _enchatLevel = MaxLv;
            }
            else if (_enchatLevel == 0)
            {
                _enchatLevel = 1;
            }
            // Maps level to slider position, e.g. level 1 gives 0, level 3 gives 0.5 and level 5
            // gives 1.
            Pro.value = ((float)_enchatLevel -1) / (MaxLv-1);
            int consumeNum = 0;
            // Material cost per level is 1, 4, 12, 32 and 60 for levels 1 to 5.
            switch (_enchatLevel)
            {
                case 0:
                    consumeNum = 0;
                    break;
                case 1:
                    consumeNum = 1;
                    break;
                case 2:
                    consumeNum = 4;
                    break;
                case 3:
                    consumeNum = 12;
                    break;
                case 4:
                    consumeNum = 32;
                    break;
                case 5:
                    consumeNum = 60;
                    break;
            }
            int needEquip = ItemMgr.Instance.GetWarehouseMaterialNum(66001);
            // Every row in the requirement grid gets "cost/stock", e.g. level 3 with 20 in stock
            // reads 12/20 with the sprite for enough stock.
            foreach (Transform item in _needGrid.transform)
            {
                UILabel needNum = item.FindChild("Item_NeedNum").GetComponent<UILabel>();
                needNum.text = string.Format("{0}/{1}", consumeNum, needEquip);
                UISprite hackUisprite = item.FindChild("full").GetComponent<UISprite>();
                hackUisprite.spriteName = needEquip < consumeNum ? "pro_cha" : "pro_gou";
            }
        }
    }

    void OnSliderChange()
    {
        UISlider Pro = _resSlider;
        UIInput input = _inputNum;
        // Runs when the input has text, or when it is empty and not focused. An emptied field the
        // user is still editing is left alone.
        if (input.value != string.Empty || (!input.isSelected && input.value == string.Empty))
        {
            if (_enchatLevel == 0)
            {
                _enchatLevel = 1;
            }
            // Maps the slider back to a level, e.g. 0.6 gives round(3.4) = 3. Assigning the input
            // runs OnInputChange, which sets _enchatLevel and snaps the slider to 0.5.
            input.value = Mathf.RoundToInt(Pro.value * (MaxLv - 1) + 1).ToString();
        }
    }



    /// <summary>
    /// Builds the requirement row for a fixed material id with a need of one, then repositions the
    /// grid after the row is added.
    /// </summary>
    bool CreateEquipConditionItem(int equip)
    {
        int item_id = 66001;
        int itemNum = 1;
        bool flag = CreateEquipConditionItem(item_id, itemNum);
        _needGrid.Reposition();
        return flag;
    }

    /// <summary>
    /// 附魔等级 +
    /// </summary>
    private void AddButotnFunc()
    {
        
        // The + button stops at MaxLv, and the new value flows through OnInputChange like typed
        // input.
        if (_enchatLevel < MaxLv)
        {
            _enchatLevel += 1;
            _inputNum.value = _enchatLevel.ToString();   
        }

    }

    /// <summary>
    /// 附魔等级 -
    /// </summary>
    private void SubtractButtonFunc()
    {
        
        // The - button never takes the level below 1.
        if (_enchatLevel > 1)
        {
            _enchatLevel -= 1;
            _inputNum.value = _enchatLevel.ToString();
        }


    }

    /// <summary>
    /// Rebuilds the requirement grid as one row for itemId, with its icon, quality frame, name,
    /// "need/stock" text, sufficiency sprite and shop tips on the icon. It returns true only when
    /// the stock is at least num. If cloning fails, it returns false and leaves the grid empty.
    /// </summary>
    bool CreateEquipConditionItem(int itemId, int num)
    {
        bool flag = false;

        // Clearing first keeps exactly one requirement row per call.
        _needGrid.transform.RemoveAllChildImmediate(0);

        Transform trans = _conditionItem.InstantiateObj();

        if (trans == null)
        {
            Log.ETag("equip", "_conditionItem ins fail");
            return false;
        }

        UIUsefulTool.SetGridChild(trans, _needGrid.transform, true);

        UISprite itemIcon = getElement<UISprite>(trans, "Icon");
        itemIcon.spriteName = ItemMgr.Instance.GetItemIcon(itemId, ItemMgr.ItemType.material);

        UISprite itemQuaIcon = getElement<UISprite>(trans, "Icon/Side");
        itemQuaIcon.spriteName = ItemMgr.Instance.GetItemQuality(itemId, ItemMgr.ItemType.material);

        UILabel itemName = getElement<UILabel>(trans, "Item_Name");
        itemName.text = ItemMgr.Instance.GetItemName(itemId, ItemMgr.ItemType.material);

        UILabel itemneedNum = getElement<UILabel>(trans, "Item_NeedNum");
        int itemWareNum = ItemMgr.Instance.GetWarehouseMaterialNum(itemId);
        itemneedNum.text = string.Format("{0}/{1}", num, itemWareNum);

        UISprite fullSprite = getElement<UISprite>(trans, "full");
        fullSprite.spriteName = itemWareNum < num ? "pro_cha" : "pro_gou";

        ForgeDataMgr.ShopMaterialTips(itemIcon.transform, itemWareNum, itemName.text, I18N.T(ConfigMgr.Instance.getValue(itemId, "key_description", "item_material")));

        flag = itemWareNum >= num;

        return flag;
    }


    private void FillGrid(proto.new_message.EquipmentInfo info, UIGrid pat)
    {

        // Groups the sub-properties by type, then builds one row per value.
        Dictionary<string, List<KeyValuePair<float, float>>> dics = GetKeyValue(info.sub_property);

        CreateUpgradeItem(dics, pat);
    }

    /// <summary>
    /// Adds one cloned row for every value in every type's list. The label is the localized type
    /// text up to its first ASCII or full-width colon, followed by a colon.
    /// </summary>
    private void CreateUpgradeItem(Dictionary<string, List<KeyValuePair<float, float>>> upgradeAttributes, UIGrid Parent)
    {
        List<string> lists = new List<string>(upgradeAttributes.Keys);
        for (int i = 0, len = lists.Count; i < len; i++)
        {
            string type = lists[i];
            List<KeyValuePair<float, float>> values = upgradeAttributes[type];
            int plen = values.Count;
            for (int j = 0; j < plen; j++)
            {
                Transform updrade = _updradeItem.InstantiateObj();

                if (updrade == null)
                {
                    Log.ETag("forging", "updradeItem ins fail");
                    continue;
                }

                updrade.SetParent(Parent.transform, false);

                // E.g. localized text "Foo：bar" becomes "Foo:".
                getElement<UILabel>(updrade, "Label_2_info1").text = string.Format("{0}:", I18N.T(lists[i]).Split(':', '：')[0]);
                string colorKey,colorKeyValue, finallyResult;
                 KeyValuePair<float, float> pair = values[j];
                 // A value above 0 gets one color and a "+" sign. Zero and negative values get the
                 // other color and no added sign.
                 colorKey = pair.Key > 0 ? "00F600" : "FF2200";
                 colorKeyValue = "008F01";
                // E.g. Key 2.5 with growth 10 gives a colored "+2.50%" followed by "(<forge_66
                // text>10%)".
                finallyResult = string.Format("[{0}]{1}{2:N2}%[-][{3}]({4}{5}%)[-]", colorKey, 
                    values[j].Key > 0 ? "+" : string.Empty, values[j].Key,colorKeyValue
                    , I18N.T("forge_66"), values[j].Value);

                // Resets the label tint to white so the color tags in the text are not tinted.
                getElement<UILabel>(updrade, "Label_2_info1_1").color = Color.white;
                getElement<UILabel>(updrade, "Label_2_info1_1").text = finallyResult;
            }
        }
    }

    /// <summary>
    /// 获取属性随机值
    /// </summary>
    /// <param name="attributes"></param>
    /// <returns></returns>
    private Dictionary<string, List<KeyValuePair<float, float>>> GetKeyValue(List<proto.new_message.EquipProperty> attributes)
    {
        // Groups properties by propertytype in input order. Each entry stores value * 0.01 as the
        // shown percent, plus growthrate, e.g. value 250 becomes 2.5. Repeated types add more
        // entries under the same key.
        Dictionary<string, List<KeyValuePair<float, float>>> tmps = new Dictionary<string, List<KeyValuePair<float, float>>>();
        for (int i = 0; i < attributes.Count; i++)
        {
            string key = attributes[i].propertytype;

            if (!tmps.ContainsKey(key))
                tmps[key] = new List<KeyValuePair<float, float>>();

            tmps[key].Add(new KeyValuePair<float, float>(attributes[i].value * 0.01f, (float)attributes[i].growthrate));
        }

        return tmps;
    }


    /// <summary>
    /// 附魔回调
    /// </summary>
    /// <param name="ret"></param>
    private void OnCallback(int ret)
    {
        // Acts only on result code 1: it finds the current castle's equipment time queue bar and,
        // if one exists, opens the speed-up page for it.
        if (ret == 1)
        {
            var queueBar = DataMgr.Instance.AllBars.Find(bar => bar.CGuID == DataMgr.CCastleGuid && bar.Type == TimeQueueType.Equip);
            if (queueBar != null)
            {
                UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(queueBar));
            }
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    void SecondPanelShow()
    {
        // Switches to the result layout. The level slider section and the close button are hidden,
        // so the save button is the way out.
        getChild("bottom2").gameObject.SetActive(true);
        _btnFlesh.transform.gameObject.SetActive(false);

        //标题字
        UILabel label1 = getElement<UILabel>("Title1/Label");
        label1.text = I18N.T("forge_strengthen_9");

        label1 = getElement<UILabel>("Title2/Label");
        label1.text = I18N.T("forge_strengthen_10");

        getElement<Transform>("Title3").gameObject.SetActive(false);
        getElement<Transform>("Title4").gameObject.SetActive(true);

        getElement<Transform>("Title/btn_Close").gameObject.SetActive(false);
    }

    /// <summary>
    /// 附魔后改变属性
    /// </summary>
    /// <param name="e"></param>
    void ChangeArrtris(CoreEvent<EquipmentInfo> e)
    {
        // Null data is ignored, and the panel stays in the layout shown before enchanting.
        if (e.Data == null)
            return;

        EquipmentInfo info = e.Data;

        SecondPanelShow();


        _needGrid.transform.RemoveAllGridChild();
        // Sets the row height for the result attribute rows before they are filled.
        _needGrid.cellHeight = 30f;
        FillGrid(info, _needGrid);
        _needGrid.Reposition();

        _otherGrid.transform.RemoveAllGridChild();

        Transform item1 = _updradeItem.InstantiateObj();
        if (item1 != null)
        {
            item1.SetParent(_otherGrid.transform, false);
            getElement<UILabel>(item1, "Label_2_info1").text = I18N.T("equip_info_6");
            // Compares the power of the equipment as opened with the enchanted equipment.
            getElement<UILabel>(item1, "Label_2_info1_1").text = ItemMgr.Instance.GetEquipPower(EquipItemBase.Parse(_equipInfo), EquipItemBase.Parse(info));

        }


        // Save closes the hero info, equipment details, warehouse and this page, then reopens
        // equipment details with the enchanted data.
        _btnSave.onClick.Add(new EventDelegate(() =>
        {
            UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
            UIMgr.Instance.Close(EUIPage.UI_Equip_Details);
            UIMgr.Instance.Close(EUIPage.UI_Forge_Warehouse);
            UIMgr.Instance.Close(EUIPage.UI_Forging_EnchantingUI);

            UIMgr.Instance.OpenWithObj(EUIPage.UI_Equip_Details, info);

            UIMgr.Instance.Close(EUIPage.UI_Forging_EnchantingUI);

        }));

    }
}
