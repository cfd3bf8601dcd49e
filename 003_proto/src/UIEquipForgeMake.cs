/*
 * Lists the base pieces of one suit, with the suit id read as a string argument. CreateItem keeps
 * the item_equipment rows whose suit matches and whose equip_level and rare are "1", then shows
 * them through a UIWrapContent on the grid. Each row shows its name, makeable count, owned count
 * and first main attribute, and a button for the make-condition page. _equipDictionary keeps each
 * row's owned-count label by equipment id so FinishBar can refresh it when a gem-result event
 * names that item.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIEquipForgeMake : UIBase
{
	#region event

	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<EquipmentInfo>(ECoreEventType.EID_NotifyUpdateGemResult, FinishBar);
	}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<EquipmentInfo>(ECoreEventType.EID_NotifyUpdateGemResult, FinishBar);
	}

	#endregion

	#region field

	private UIGrid _grid;
	private UIScrollView _view;
	private Transform _item;
	private string _suit = string.Empty;
	private UIWrapContent _itemWarp;
	private Dictionary<int, UILabel> _equipDictionary;

	#endregion

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Forging_Equipped_MakeUI");
	}

	protected override void fillContent()
	{
		getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_7");
		// Compared as a string with the suit column, so it must match the config text exactly.
		_suit = GetArgData<string>();
		_equipDictionary = new Dictionary<int, UILabel>();

		_grid = getElement<UIGrid>("DragPanel/Panel/Grid");
		_itemWarp = getElement<UIWrapContent>("DragPanel/Panel/Grid");
		_view = getElement<UIScrollView>("DragPanel/Panel");
		_item = getElement<Transform>("Item");


		var habt = (getElement<UIButton>("Item_bottom/btn_Switch"));
        getElement<UILabel>(habt.transform, "Label").text = I18N.T("forge_13");
		// All four state colours are black so the label never tints. The button only posts the
		// forge_87 notice.
		var des = Color.black;
		habt.pressed = des;
        habt.disabledColor = des;
        habt.defaultColor = des;
        habt.hover = des;
		
		SetButtonClickEvent(habt, ClickLook);
		var closeButton = getElement<UIButton>("Title/btn_Close");
		var panelSwitch = getElement<UIButton>("Title/btn_Switch");
		panelSwitch.onClick.Add(new EventDelegate(() =>
		{
            // Closes this page and the forge page before opening the warehouse, so the warehouse
            // is left on its own.
            Close();
			UIMgr.Instance.Close(EUIPage.UI_Equip_Forge);
			UIMgr.Instance.Open(EUIPage.UI_Forge_Warehouse);
		}));

		closeButton.onClick.Add(new EventDelegate(Close));
		ShowKey();
		CreateItem();
	}

	private void ClickLook()
	{
		UIMgr.Instance.AddMainUINotify(I18N.T("forge_87"), false);
	}

	public override void ClickReturnBack()
	{
		Close();
	}

	private void ShowKey()
	{
		getElement<UILabel>(_item, "Label_1").text = I18N.T("hero_29");
		getElement<UILabel>(_item, "Label_2").text = I18N.T("hero_30");
		getElement<UILabel>(_item, "btn_Switch/Label").text = I18N.T("forge_9");
		getElement<UILabel>(_item, "Label_2_info").text = I18N.T("forge_10");
		getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_7");
	}

	private void CreateItem()
	{
		var dictionary = ConfigMgr.Instance.getTable("item_equipment");
		var ids = new List<string>(dictionary.Keys);
		var suitTab = new Dictionary<string, Dictionary<string, string>>();
		for (int i = 0, max = ids.Count; i < max; i++)
		{
			if (dictionary[ids[i]]["suit"].Equals(_suit) && dictionary[ids[i]]["equip_level"] == "1" && dictionary[ids[i]]["rare"] == "1")
			{
				suitTab[ids[i]] = dictionary[ids[i]];
			}
		}


		var bonus = new List<string>(suitTab.Keys);
		// At most five rows are instantiated. The wrap content, given maxIndex from the match
		// count, then reuses them through onInitializeItem, which renames a row and refills it by
		// index.
		for(int i = 0, max = bonus.Count; i < max && i < 5; i++)
		{
			var item = UnityEngineExtends.InstantiateObj(_item);
			if(item != null)
			{
				item.name = i.ToString();
				item.SetParent(_grid.transform, false);
				CreateItem(item, int.Parse(bonus[i]), suitTab[bonus[i]]);
			}
		}

		_grid.Reposition();
		_view.ResetPosition();

		_itemWarp.onInitializeItem = (o, index, lastIndex) =>
		{
			o.name = index.ToString();
			CreateItem(o.transform, int.Parse(bonus[index]), suitTab[bonus[index]]);
		};


		// Copying the grid's cell height keeps the wrapped rows spaced like the laid-out ones.
		_itemWarp.cellHeight = _grid.cellHeight;
        _itemWarp.maxIndex = bonus.Count;
        _itemWarp.ReStart();
    }

	private void CreateItem(Transform item, int equipId, Dictionary<string, string> bonus)
	{
		var lable = getElement<UILabel>(item, "lbl_PName");
		lable.text = I18N.T(bonus["key_name"]);

		var number = ForgeDataMgr.GetCanMakeCount(equipId);
		// The badge shows only for a positive makeable count and is hidden at 0.
		if (number > 0)
		{
			var canMakeNumLabel = getElement<UILabel>(item, "btn_Switch/Lbl");
			canMakeNumLabel.gameObject.SetActive(true);
			canMakeNumLabel.text = number.ToString();
		}
		else
		{
			getChild(item, "btn_Switch/Lbl").gameObject.SetActive(false);
		}

		var numberLable = lable = getElement<UILabel>(item, "lbl_Info");
		

		var num = ForgeDataMgr.Instance.GetSuiteNum(equipId);
		numberLable.text = string.Format(I18N.T("forge_8"), num);
		// The owned count is white at zero and green otherwise; FinishBar applies the same rule.
		numberLable.color = num <= 0 ? Color.white : Color.green;

		// Keyed by equipment id, so refilling a row for the same id replaces the stored label.
		_equipDictionary[equipId] = numberLable;

		lable = getElement<UILabel>(item, "Label_1_info");
		var qualitySprite = getElement<UISprite>(item, "spr_icon2");
		qualitySprite.spriteName = bonus["icon"];

		qualitySprite = getElement<UISprite>(item, "spr_icon2/Icon");
		qualitySprite.spriteName = Utils.GetEquipQ(1);

		lable.text = string.Empty;
		var confListForge = ForgeDataMgr.GetEquipMainAttribute(equipId, 1);

		// Only the first main attribute is shown. Its Key is a localized format filled with Val.
		for (int i = 0, max = confListForge.Count; i < max && i < 1; i++)
		{
			lable.text += string.Format(I18N.T(confListForge[i].Key), confListForge[i].Val);
		}

		var craft = ConfigMgr.Instance.getLine(equipId + string.Empty, "suit_craft", true);
		// With no suit_craft line the button is disabled, though the click handler below is still
		// set.
		if (null == craft)
		{
			getElement<UIButton>(item, "btn_Switch").isEnabled = false;
		}

		UIEventListener.Get(getElement<Transform>(item, "btn_Switch")).onClick =
			() => UIMgr.Instance.OpenWithInt(EUIPage.UI_Equip_Make_Condition, equipId);
	}

	void FinishBar(CoreEvent<EquipmentInfo> e)
	{
		if (null == e.Data)
		{
			return;
		}

		int itemId = (int)e.Data.item_id;
		// Rows are refreshed only for ids that were drawn; other items are ignored.
		if (_equipDictionary.ContainsKey(itemId))
		{
			var num = ForgeDataMgr.Instance.GetSuiteNum(itemId);
			_equipDictionary[itemId].text = string.Format(I18N.T("forge_8"), num);
			_equipDictionary[itemId].color = num <= 0 ? Color.white : Color.green;
		}
	}
}
