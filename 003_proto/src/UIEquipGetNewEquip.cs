/*
 * Shows a popup describing one newly obtained piece of equipment, taken from the open argument as
 * an EquipmentInfo. Open requests the popup prefab, and fillContent then runs Init. Init looks up
 * widgets, makes the mask close the popup, and fills the captions, level requirement and power.
 * InitInfo then builds the icon block and the attribute grid. The grid gets a header and rows for
 * the main properties first, then a header and rows for the sub properties, with each row cloned
 * from a template transform.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class UIEquipGetNewEquip : UIBase {
	private UIButton _btnConfirm;
	private UILabel _title;
	private UILabel _equipmentName;
	private EquipmentInfo _equipInfo;
	private Transform _attItem;
	private Transform _attTipItem;
	private UIGrid _gridmain;
    private UILabel _lblPower;
    private UILabel _powerValue;

	public UIEquipGetNewEquip()
	{

	}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { "New_equipmentPOP" });
	}
	protected override void fillContent()
	{
		Init();
	}
	void Init()
	{
		// Must run before ShowKeys and InitInfo, which read item_id, hero_id and both property
		// lists from this value.
		_equipInfo = GetArgData<EquipmentInfo>();
		_title  = getElement<UILabel>("Bg/Lbl-title");

		_attItem = getElement<Transform>("attri");
		_attTipItem = getElement<Transform>("attriTips");
		_gridmain = getElement<UIGrid>("bg/view/attributeGrid");

        Transform mask = getElement<Transform>("Mask");
        // Clicking anywhere on the mask closes the popup.
        UIEventListener.Get(mask).onClick = delegate()
        {
            Close();
        };

		ShowKeys();

		InitInfo();
	}

	void ShowKeys()
	{
		_title.text = I18N.T("equip_01");
        // The {0} placeholder is stripped, so the label shows only the caption text without a
        // value.
        getElement<UILabel>("power/lbl").text = string.Format(I18N.T("forge_42").Replace("{0}", string.Empty));
        getElement<UILabel>("power/lbl1").text = I18N.T("equip_info_6");
		//获取等级需求，并且显示
		getElement<UILabel>("power/val").text = ConfigMgr.Instance.getValue((int)_equipInfo.item_id, "equip_level", "item_equipment");

        //获取战力
        EquipItemBase eb = EquipItemBase.Parse(_equipInfo);
        // Power is computed from an EquipItemBase parsed from the same info, not read from config
        // like the level requirement above.
        getElement<UILabel>("power/val1").text = eb.GetEquipPower().ToString();
		
	}

	private void InitInfo()
	{
		ShowIcon();
		// Rows are appended in call order, so the main-property block always sits above the
		// sub-property block.
		ShowMainAttri();

		CreateLastAttri();
	}

	private void ShowIcon()
	{
		Dictionary<string , string> line = ConfigMgr.Instance.getLine(_equipInfo.item_id + "", "item_equipment", true);
		// When the equipment id has no config row, only an error is logged and the icon block
		// keeps its prefab contents.
		if(line != null)
		{
			UISprite iconBg = getElement<UISprite>("Icon_bg");
			if(iconBg)
			{
				iconBg.spriteName = Utils.GetQ(line["rare"]);
			}
			
			UISprite icon = getElement<UISprite>("Icon_bg/Icon");
			if(icon)
			{
				icon.spriteName = line["icon"];
			}
			
			UILabel equipmentName = getElement<UILabel>("Icon_bg/Lbl_name");
			if(equipmentName)
			{
				equipmentName.text =  I18N.T(line["key_name"]);
			}
			
			UILabel suitName = getElement<UILabel>("Icon_bg/Lbl_info");
			if(suitName)
			{
                // Looks for the owning hero among the player's heroes by hero_id; if none matches,
                // a fallback translated text replaces the hero name.
                HeroInfo find = HeroMgr.Instance.heroGroup.Find((HeroInfo x) =>
                {
                    return x.heroID == _equipInfo.hero_id;
                });

                suitName.text = string.Format(I18N.T("forge_16"), find == null ? I18N.T("player_guide_10") : find.heroName);
			}
			
			UILabel level = getElement<UILabel>("Icon_bg/Lbl_LV");
			if(level)
			{
				level.text = string.Format("Lv.{0}" , line["item_level"]);
			}
		}
		else
		{
			Log.ETag("equip" , "cant found the record {0} in item_equipment" , _equipInfo.item_id);
		}
		
	}
	
	void ShowMainAttri()
	{
		// The header row is added only when there is at least one main property; with an empty
		// list the grid gets neither header nor rows.
		if(_equipInfo.main_property.Count > 0)
		{
			Transform tfmAttr = _attTipItem.InstantiateObj();
			tfmAttr.SetParent(_gridmain.transform , false);
			getElement<UILabel>(tfmAttr , "Label_2_info1").text = I18N.T("hero_29");
		}

		CreateUpgradeItem(_equipInfo.main_property);
	}

	void CreateUpgradeItem(List<EquipProperty> Attributes)
	{
		for(int i = 0, imax = Attributes.Count; i < imax; ++i)
		{
			Transform tfmAttr = _attItem.InstantiateObj();
			tfmAttr.SetParent(_gridmain.transform , false);
			
			// Keeps only the part of the translated property text before the first ASCII or
			// full-width colon and appends a colon, so a text like 'X: {0}' becomes 'X:'.
			getElement<UILabel>(tfmAttr , "Label_2_info1").text = string.Format("{0}:" , I18N.T(Attributes[i].propertytype).Split(new char[]{':' , '：'})[0]);
			// Stored values are hundredths of a percent, so 1250 becomes '+12.50%'. A plus sign is
			// added only for positive values; negatives keep their own minus sign and zero gets no
			// sign. The text is wrapped in an NGUI color tag.
			getElement<UILabel>(tfmAttr , "Label_2_info1_1").text = string.Format("[{2}]{0}{1:N2}%[-]" , Attributes[i].value > 0 ? "+"  : string.Empty , Attributes[i].value * 0.01 ,"008FFF");
		}
		
	}

	void CreateLastAttri()
	{

		List<EquipProperty> last = _equipInfo.sub_property;

		if(last.Count > 0)
		{
			Transform tfmAttr = _attTipItem.InstantiateObj();
			tfmAttr.SetParent(_gridmain.transform , false);
			getElement<UILabel>(tfmAttr , "Label_2_info1").text = I18N.T("hero_30");
		}

		for(int i = 0, imax = last.Count; i < imax; ++i)
		{
            Transform tfmAttr = _attItem.InstantiateObj();
            tfmAttr.SetParent(_gridmain.transform, false);

            // Positive sub values use one color and zero or negative ones another; the growth-rate
            // suffix always uses a third fixed color.
            string color = last[i].value > 0 ? "008FFF" : "FF2200";

			getElement<UILabel>(tfmAttr , "Label_2_info1").text = string.Format("{0}:" , I18N.T(last[i].propertytype).Split(new char[]{':' , '：'})[0]);
            // For example, value 300 and growthrate 5 give '+3.00%', followed by the translated
            // growth caption and '5%' in parentheses.
            getElement<UILabel>(tfmAttr, "Label_2_info1_1").text = string.Format("[{4}]{0}{1:N2}%[-][{5}]({2}{3}%)[-]", last[i].value > 0 ? "+" : string.Empty, last[i].value * 0.01,
                I18N.T("forge_66"), last[i].growthrate, color, "004400");
		}

		
	}
}
