/*
 * Shows a list of mixed rewards, passed as the open argument, and closes itself after
 * RewardViewTime. fillContent reads the List<RewardListItem> and InitFields finds the item and
 * army templates; SetReWard then builds one grid column and schedules Close_UI. Each reward is
 * drawn by filling the matching template through the UiShowReward helpers and then cloning it into
 * the column, so an entry shows whatever the template held at clone time.
 */
using System.Collections.Generic;
using UnityEngine;
public class UiShowRewardListEx : UiShowReward
{
	private const float RewardViewTime = 2f;

	/// <summary>
	/// Taken from the open argument; null or empty builds no column, but the close is still
	/// scheduled.
	/// </summary>
	List<RewardListItem> _rewards;

	Transform _mRewardPanel;
	Transform _mGridItem;
	Transform _mRewardItem;
	Transform _mArmyItem;
	UISprite _mIcon;
	UILabel _mLblCount;
	UISprite _mArmyIcon;
	UILabel _mArmyLblCount;
	readonly List<Transform> _mGridList = new List<Transform>();

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);

		AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { "TaskReWardUI" });

	}

	protected override void fillContent()
	{
		base.fillContent();
		_rewards = GetArgData<List<RewardListItem>>();
		
		InitFields();
	}
	
	public override void ClickReturnBack()
	{
	}

	/// <summary>
	/// 初始化变量和读表
	/// </summary>
	private void InitFields()
	{
		_mRewardPanel = getChild("RewardPanel");
		_mGridItem = getChild("GridItem");
		_mRewardItem = getChild("RewardItem");
		_mArmyItem = getChild("ArmyItem");
		_mIcon = getElement<UISprite>(_mRewardItem.transform, "Icon");
		_mLblCount = getElement<UILabel>(_mRewardItem.transform, "lbl_Des");
		// The army template has its own icon and label, so troop entries do not overwrite the item
		// template.
		_mArmyIcon = getElement<UISprite>(_mArmyItem.transform,"Icon");
		_mArmyLblCount = getElement<UILabel>(_mArmyItem.transform,"lbl_Des");
		SetReWard();
	}

	
	/// <summary>
	/// 一个表进来按照不同的类型区分设置奖励显示，进行
	/// 类型添加奖励，不同类型有不同的排列方式
	/// 
	/// </summary>
	protected virtual void SetReWard()
	{
		_mGridList.Clear();
		InitItems();

		// Close_UI runs once RewardViewTime, 2 seconds, has passed.
		Invoke("Close_UI", RewardViewTime);
	}

	/// <summary>
	/// 把奖励列表中的资源、道具和士兵添加到一栏中
	/// </summary>
	private void InitItems()
	{
		if (_rewards != null && _rewards.Count > 0)
		{
			Transform col = UnityEngineExtends.InstantiateObj(_mGridItem);
			// A failed clone is logged and nothing is shown for this list.
			if (col == null)
			{
				Log.ETag("assets", "克隆失败");
				return;
			}
			UIGrid colGrid = col.GetComponent<UIGrid>();
			for (int i = 0, max = _rewards.Count; i < max; i++)
			{
				RewardListItem reward = _rewards[i];
				// RewardType is tested first; only a reward whose RewardType is none of Res, Item,
				// Material, Gem or Army falls back to its ItemType, and anything else is logged.
				// E.g. RewardType Item with ItemType equipment is still drawn as a backpack item.
				if (reward.RewardType == ItemMgr.RewardType.Res)
				{
					InitRes(_mIcon, _mLblCount, null, reward.ItemId, reward.ItemCount);
					
					Transform grid = UnityEngineExtends.InstantiateObj(_mRewardItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else if (reward.RewardType == ItemMgr.RewardType.Item)
				{
					InitItem(_mIcon, _mLblCount,null, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.backpack);
					Transform grid = UnityEngineExtends.InstantiateObj(_mRewardItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else if (reward.RewardType == ItemMgr.RewardType.Material)
				{
					InitItem(_mIcon, _mLblCount, null, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.material);
					Transform grid = UnityEngineExtends.InstantiateObj(_mRewardItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else if (reward.RewardType == ItemMgr.RewardType.Gem)
				{
					InitItem(_mIcon, _mLblCount, null, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.gem);
					Transform grid = UnityEngineExtends.InstantiateObj(_mRewardItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else if (reward.RewardType == ItemMgr.RewardType.Army)
				{
					// Troops use the ArmyItem template, whose icon and name come from the
					// fight_arms table.
					InitArmy(_mArmyIcon, _mArmyLblCount, null, reward.ItemId, reward.ItemCount);
					Transform grid = UnityEngineExtends.InstantiateObj(_mArmyItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else if (reward.ItemType == ItemMgr.ItemType.backpack)
				{
					InitItem(_mIcon, _mLblCount, null, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.backpack);
					Transform grid = UnityEngineExtends.InstantiateObj(_mRewardItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else if (reward.ItemType == ItemMgr.ItemType.material)
				{
					InitItem(_mIcon, _mLblCount, null, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.material);
					Transform grid = UnityEngineExtends.InstantiateObj(_mRewardItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else if (reward.ItemType == ItemMgr.ItemType.equipment)
				{
					InitItem(_mIcon, _mLblCount, null, reward.ItemId, reward.ItemCount, ItemMgr.ItemType.equipment);
					Transform grid = UnityEngineExtends.InstantiateObj(_mRewardItem);
					UIUsefulTool.SetGridChild(grid, colGrid.transform, true);
				}
				else
				{
					Log.ETag("reward", "unkown item type {0}", reward.RewardType );
				}
			}
			// The clones are laid out before the column is moved under RewardPanel and given
			// ReWardShowItem.
			colGrid.Reposition();
			UIUsefulTool.SetGridChild(colGrid.transform, _mRewardPanel.transform, true);
			
			colGrid.gameObject.AddComponent<ReWardShowItem>().Init(true);
		}
	}

	private void Close_UI()
	{
		Close();
	}
}
