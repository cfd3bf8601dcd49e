/*
 * A shop page that lists the "map_zone_shop" rows whose shop_id matches the id passed in when it
 * opens. fillContent caches widgets, reads the personal and alliance purchase limits, shows the
 * counters, and builds one row per entry. Item-update and buy-count events only refresh the
 * counters through ShowKey; they do not rebuild the rows. Each row's buy button checks both limits
 * before opening the buy popup. Pressing a row's icon shows a tip, and dragging the icon hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAreaNodeShop : UIBase
{
	#region Define
	UILabel _gold;
	Transform _shopItem;
	UITable _shopGrid;
	UIScrollView _shopView;
	/// <summary>
	/// Shared by every row and holds the text of the tip last shown, so a drag can hide it once; an
	/// empty value means no tip needs hiding.
	/// </summary>
	string tips = string.Empty;
	int _shopId = 0;

	/// <summary>
	/// Both limits are set in fillContent, and int.Parse throws if the config value is not numeric.
	/// </summary>
	private int _myBuyCount = 0;
	private int _allainceBuyCount = 0;
	#endregion


	#region Base
	public UIAreaNodeShop() { }

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "Shopping_Magic" });
	}

	protected override void addEventListener()
	{
		EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
		EventMgr.Instance.AddEventListener<int>(EventEnum.UpdateItemBuyTimes, UpBuyState);
	}

	protected override void fillContent()
	{
		_shopId = GetArgData<int>();
		_gold = getElement<UILabel>("Top_info/Icon/Lbl_num");
		_shopItem = getElement<Transform>("Item");
		_shopGrid = getElement<UITable>("Function_panel/Panel/Grid");
		_shopView = getElement<UIScrollView>("Function_panel/Panel");

		UIButton close = getElement<UIButton>("Top/Btn_Return");
		close.onClick.Add(new EventDelegate(Close));
		getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("magic_net_34");

		// The personal limit comes from the player's alliance rank, and the alliance limit comes
		// from the league level in the "union_level" table.
		_myBuyCount = int.Parse(FGetTableValue.Get_Alliance_Authority_string(DataMgr.Instance.UserData.LeagueRank, "node_shop_limit"));
		_allainceBuyCount = int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel, "node_shop_limit", "union_level"));
		ShowKey();

		CreateShopItem();
	}

	protected override void removeEventListener()
	{
		EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
		EventMgr.Instance.RemoveEventListener<int>(EventEnum.UpdateItemBuyTimes, UpBuyState);
	}

	#endregion

	/// <summary>
	/// Leaves the page open unless IsMax() returns true.
	/// </summary>
	public override void ClickReturnBack()
	{
		bool isMax = IsMax();
		if (!isMax)
		{
			return;
		}
		DataMgr.Instance.CloseSpacePage();
	}

	#region Logic
	private void NotifyItemUpdataFunc(int itemId, int addCount)
	{
		ShowKey();
	}

	private void UpBuyState(CoreEvent<int> e)
	{
		ShowKey();
	}

	/// <summary>
	/// Re-reads live counts from DataMgr on each call, so the event handlers only need to call this
	/// to stay current.
	/// </summary>
	void ShowKey()
	{
		var userLabel = getElement<UILabel>("Top_info/Lbl_userinfo");
		userLabel.text = string.Format("{2}:{0}/{1}", DataMgr.Instance.UserData.ZoneBuyTimes, _myBuyCount, I18N.T("magic_net_35"));
		userLabel = getElement<UILabel>("Top_info/Lbl_info");
		userLabel.text = string.Format("{2}:{0}/{1}", DataMgr.Instance.LeagueData.UserLeagueInfo.ZoneBuyTimes, _allainceBuyCount, I18N.T("magic_net_36"));
		_gold.text = string.Format("{0:N0}", DataMgr.Instance.UserData.AllianceConri);
	}

	void CreateShopItem()
	{
		// Clears rows from an earlier build so calling this again does not duplicate them.
		_shopGrid.transform.RemoveAllChildImmediate();
		List<string> itemList = GetItemList();
		for (int i = 0, max = itemList.Count; i < max; i++)
		{
			// Shop keys with no config line are skipped without creating a row.
			Dictionary<string, string> data = ConfigMgr.Instance.getLine(itemList[i], "map_zone_shop");
			if (data == null) 
			{
				continue;
			}
			Transform shopItem = shopItem = _shopItem.InstantiateObj();
			if (shopItem == null)
			{
                Log.ETag("shop", "_shopItem ins fail");
				continue;
			}
			shopItem.SetGridChild(_shopGrid.transform);

			// Backpack is the default, so an unknown "item_type" is logged and then treated as
			// backpack.
			var itemType = ItemMgr.ItemType.backpack; 
			var type = data["item_type"];
			switch (type)
			{
				case "material":
					itemType = ItemMgr.ItemType.material;
					break;
				case "item":
					itemType = ItemMgr.ItemType.backpack;
					break;
				case "gem":
					itemType = ItemMgr.ItemType.gem;
					break;
				default:
					Log.ETag("equip", string.Format("unkwoen type {0}", type));
					break;
			}
			int itemId = int.Parse(data["item"]);
			var itemLine = ItemMgr.Instance.GetItemLine(itemId, itemType);
			var icon = ItemMgr.Instance.GetItemIcon(itemId, itemType);
			var iconName = ItemMgr.Instance.GetItemName(itemId, itemType);
			var quality = ItemMgr.Instance.GetItemQuality(itemId, itemType);
			var description = ItemMgr.Instance.GetItemDescription(itemId, itemType);
			var sprIcon = getElement<UISprite>(shopItem, "Icon_picture");
			sprIcon.spriteName = icon;

			var sprSide = getElement<UISprite>(shopItem, "Icon_picture/Side");
			// With an empty quality, the frame sprite and the count badge are left as they are.
			if (!string.IsNullOrEmpty(quality))
			{
				sprSide.spriteName = quality;
				sprSide.CreateItemCount(itemLine, false);
			}

			var lblBuy = getElement<UILabel>(shopItem, "BuyButton/lbl_GoldNum");
			lblBuy.text = ConfigMgr.Instance.getValue(itemList[i], "price", "map_zone_shop").ToPermil();

			var describtion = getElement<UILabel>(shopItem, "Lbl_info");
			describtion.text = iconName;
			var btnBuy = getElement<UIButton>(shopItem, "BuyButton");
			// Parsed per iteration so each button's closure keeps its own row's shop key.
			int shopIndex = int.Parse(itemList[i]);
			UIEventListener.Get(btnBuy.gameObject).onClick = () => 
			{
				// The alliance limit only applies when the player is in a league, and both tests
				// use ">". With a limit of 5 and a count of 5, the click still opens the popup.
				if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 && DataMgr.Instance.LeagueData.UserLeagueInfo.ZoneBuyTimes > _allainceBuyCount)
				{
					UIMgr.Instance.AddMainUINotify(I18N.T("magic_net_31"), false);
					return;
				}
				if (DataMgr.Instance.UserData.ZoneBuyTimes > _myBuyCount)
				{
					UIMgr.Instance.AddMainUINotify(I18N.T("magic_net_30"), false);
					return;
				}
				var pos = new ItemPos 
				{
					ItemId = itemId,
					ShopId = shopIndex,
					Pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, sprIcon.transform.position),
					BuyType = BuyType.NodeShop,
					ItemType = itemType,
				};
				UIMgr.Instance.OpenWithObj(EUIPage.UI_Buy_Item_Pop, pos);
			};

			var sprHot = getElement<UISprite>(shopItem, "Hot");
			sprHot.gameObject.SetActive(false);

			int haveCount = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId);
			string itemTips = string.Format("{0}\n{1}\n{2}", iconName, description, string.Format(I18N.T("move_6"), haveCount));
			// After the loop, this holds the last row's text until an icon is pressed.
			tips = itemTips;
			UIEventListener.Get(sprIcon.gameObject).onPress = (go, state) =>
			{
				tips = itemTips;
				Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
				// Shifts the tip right of the icon. For example, x = -20 becomes 85 and x = 30
				// becomes 90, and y is then raised by 35.
				tipsPostion.x = tipsPostion.x < 0 ? tipsPostion.x + 105 : tipsPostion.x + 60;
				tipsPostion.y += 35;
				UIMgr.Instance.ExplainTips(tips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero);
			};

			UIEventListener.Get(sprIcon.gameObject).onDrag = (go, ve) =>
			{
				// A drag step of 2 or more on either axis counts as movement. Clearing tips
				// afterwards makes the hide call run only once per shown tip.
				if (Mathf.Abs(ve.x) >= 2 || Mathf.Abs(ve.y) >= 2)
				{
					if (tips != string.Empty)
					{
						UIMgr.Instance.ExplainTips(tips, false, Vector2.zero, TipDirection.Bottom2Top, true, Vector2.zero, true);
						tips = string.Empty;
					}
				}
			};
		}

		
		// Delayed by 0.025 seconds so the grid and scroll view lay out after the new rows have
		// been added.
		TimerMgr.Instance.AddTimer(() =>
			{
				_shopGrid.Reposition();
				_shopView.ResetPosition();
				return false;
			}, 0.025f);
	}

	/// <summary>
	/// Scans every key of "map_zone_shop" in the order the table returns them and keeps those whose
	/// shop_id equals _shopId. The keys are returned as strings for the getLine and price lookups.
	/// </summary>
	List<string> GetItemList()
	{
		List<string> ret = new List<string>();
		List<int> allKeys = ConfigMgr.Instance.get_All_key("map_zone_shop");
		for (int i = 0; i < allKeys.Count; i++)
		{
			int shopId = int.Parse(ConfigMgr.Instance.getValue(allKeys[i], "shop_id", "map_zone_shop"));
			if (shopId == _shopId)
			{
				ret.Add(allKeys[i].ToString());
			}
		}
		return ret;
	}
	#endregion
}
/// <summary>
/// This class and the two below implement IAreaNodeShopItem with an empty Init.
/// </summary>
public class AreaNodeShopItemMaterial : IAreaNodeShopItem
{

	public void Init(int id)
	{

	}
}
public class AreaNodeShopItemBag : IAreaNodeShopItem
{

	public void Init(int id)
	{

	}
}
public class AreaNodeShopItemGem : IAreaNodeShopItem
{

	public void Init(int id)
	{

	}
}
