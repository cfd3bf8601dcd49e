/*
 * Shared fill helpers for reward popups: each one writes an icon sprite and a "+count" label for a
 * resource, a bag item or an army unit, and sets the name label only when one is passed.
 */
using UnityEngine;

public class UiShowReward : UIBase
{
	protected void InitRes(UISprite icon, UILabel lbl, UILabel lblName, int id, int count)
	{
		UISprite bg0 = getElement<UISprite>(icon.transform, "bg0");
		icon.spriteName = ConfigMgr.Instance.getValue(id, "icon_show", "item_bag");
		lbl.text = "+" + count;
		// lblName may be null; Unity's bool conversion also treats a destroyed label as false.
		if (lblName)
		{
			lblName.text = ItemMgr.Instance.GetItemName(id, ItemMgr.ItemType.backpack).GetStr(8, "...");
		}
		if (bg0)
		{
			bg0.gameObject.SetActive(false);
		}
	}

	protected void InitItem(UISprite icon, UILabel lbl, UILabel lblName, int id, int count, ItemMgr.ItemType type)
	{
		UISprite bg0 = getElement<UISprite>(icon.transform, "bg0");
		// Unlike InitRes, the quality frame bg0 is shown here without a check, so the icon needs a
		// bg0 child.
		bg0.gameObject.SetActive(true);
		icon.spriteName = ItemMgr.Instance.GetItemIcon(id, type);
		lbl.text = "+" + count;
		bg0.spriteName = ItemMgr.Instance.GetItemQuality(id, type);
		if(lblName)
		{
			lblName.text = ItemMgr.Instance.GetItemName(id, type).GetStr(8, "...");
		}
		Utils.CreateItemCount(bg0.transform, ItemMgr.Instance.GetItemLine(id, type), false, 0);
	}

	protected void InitArmy(UISprite icon, UILabel lbl, UILabel lblName, int id, int count)
	{
		icon.spriteName = ConfigMgr.Instance.getValue(id, "icon", "fight_arms");
		lbl.text = "+" + count;
		if (lblName)
		{
			lblName.text = I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "fight_arms"));
		}
	}
}
