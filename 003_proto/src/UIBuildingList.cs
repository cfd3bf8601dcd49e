/*
 * Lists the buildings that can be placed on the currently selected city land. InitBuildItemInfo
 * keeps the level-1 rows of city_building as BItemInfo. FillBuildGridByType drops the rows that do
 * not fit the land, the castle's race or their maxnum, clones the item template for the rest, and
 * lets BuildingList_Item.Init check prerequisites and the city-level cap. Clones whose Init fails
 * are destroyed; the others are sorted by CanBuildId and parented to the grid. Clicking an entry
 * opens the building pop-up, and opening the panel with a nonzero item id points a guide hand at
 * that building's entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 建造建筑列表面板
/// </summary>
public class UIBuildingList : UIBase
{
	/// <summary>
	/// Parsed copy of one city_building row. Int32.Parse throws if a numeric column is not an
	/// integer, and a missing column throws KeyNotFoundException.
	/// </summary>
	public class BItemInfo
	{
		public int BuildId { get; private set; }
		public BuildingType BuildType { get; private set; }
		public bool IsOut { get; private set; }
		public int Land { get; private set; }
		public string BuildPic { get; private set; }
		public string BuildKeyName { get; private set; }
		public string BuildKeyDesc { get; private set; }
		public int BuildMaxNum { get; private set; }
		public int BuildRaceNeed { get; private set; }
		public int BuildCityLevelNeed { get; private set; }
		public string PreBuild1 { get; private set; }
		public string PreBuild2 { get; private set; }

		public BItemInfo(Dictionary<string, string> bRow)
		{
			BuildId = Int32.Parse(bRow ["__id"]);
			BuildType = (BuildingType)Int32.Parse(bRow["buildingtype"]);
			Land = Int32.Parse (bRow ["ground"]);
			BuildKeyName = bRow["key_name"];
			// Any nonzero outside value counts as outside; the filter compares it with the land's
			// isOut flag.
			IsOut = Int32.Parse (bRow ["outside"]) == 0 ? false : true;
			BuildKeyDesc = bRow ["key_description"];
			BuildMaxNum = Int32.Parse (bRow ["maxnum"]);
			BuildRaceNeed = Int32.Parse(bRow["race"]);
			BuildPic = bRow ["icon"];
			PreBuild1 = bRow ["preb1"];
			PreBuild2 = bRow ["preb2"];
			BuildCityLevelNeed = Int32.Parse (bRow ["citylevel"]);
		}
	}

	/// <summary>
	/// Wraps one cloned list entry. It binds the labels, fills them from a BItemInfo in Init, and
	/// computes CanBuildId, which orders the list.
	/// </summary>
	public class BuildingList_Item : IComparable<BuildingList_Item>
	{
		public Transform Trans;
		public int CanBuildId;
		private GameObjectFinder _finder;
		Dictionary<string, Dictionary<string, string>> cityBuilding;
		Dictionary<BuildingType, int> bTypeNumlist;

		private readonly UILabel _bItemId;
		private readonly UISprite _bItemPic;
		private readonly UILabel _bItemName;
		private readonly UILabel _bItemContent;
		private readonly UILabel _bItemBuildNum1;
		private readonly UILabel _bItemBuildNum2;

		UIButton _btn;
		private int _buildId;

		public BuildingList_Item(Transform trans)
		{
			Trans = trans;
			// Each item reads the castle's count per building type and the city_building table
			// when it is constructed, so it reflects the state at fill time.
			bTypeNumlist = DataMgr.Instance.GetBuildTypeList(DataMgr.CCastleGuid);
			cityBuilding = ConfigMgr.Instance.getTable("city_building");

			_finder = new GameObjectFinder(trans);
			_bItemId = _finder.GetElement<UILabel>("lbl_ID");
			_bItemPic = _finder.GetElement<UISprite>("spr_Pic");
			_bItemName = _finder.GetElement<UILabel>("lbl_Name");
			_bItemBuildNum1 = _finder.GetElement<UILabel>("lbl_BuildNum1");
			_bItemBuildNum2 = _finder.GetElement<UILabel>("lbl_BuildNum2");
			_bItemContent = _finder.GetElement<UILabel>("lbl_Content");

			_btn = trans.GetComponent<UIButton>();
			// The click handler is attached to the button on the item root; Init separately
			// enables or disables the button on the picture's parent.
			_btn.onClick.Add(new EventDelegate(ItemOnClick));
		}

		/// <summary>
		/// Sorts ascending by CanBuildId, so buildable entries come first; a null other sorts after
		/// this item.
		/// </summary>
		public int CompareTo(BuildingList_Item other)
		{
			if (other == null)
				return -1;
			if (CanBuildId < other.CanBuildId)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}

		private void ItemOnClick()
		{
			if (_buildId == -99)
			{//下一级解锁
				UIMgr.Instance.AddMainUINotify(I18N.T("build_info_18"), false);
				return;
			}
			else if (_buildId == -100)
			{//不能再建造
				UIMgr.Instance.AddMainUINotify(I18N.T("build_info_19"), false);
				return;
			}
			
			DataMgr.Instance.GetBuildTypeList(DataMgr.CCastleGuid);
			// Opens the pop-up in building mode with this entry's level-1 id and the creation flag
			// set.
			BuildPopData popData = new BuildPopData(TimeQueueType.Building, _buildId, true);
			UIMgr.Instance.OpenWithObj(EUIPage.UI_BuildingPop, popData);
		}

		/// <summary>
		/// Returns false when the entry must not be shown: a prerequisite id missing from
		/// city_building, a city-level cap of 0, or a level-99 entry in a verify version. Otherwise
		/// it fills the labels, enables the button only when every check passes, and sets
		/// CanBuildId.
		/// </summary>
		public bool Init(BItemInfo buildItem, Dictionary<string, string> data)
		{
			bool isMax = false;
			bool isCanBuild = true;
			_buildId = buildItem.BuildId;
			string bNums = string.Empty;
			_bItemBuildNum1.text = string.Empty;
			_bItemBuildNum2.text = string.Empty;

			// A prerequisite is the id of a city_building row, and an empty value or 0 means none.
			// It is met when the castle's highest level of that row's building type reaches the
			// row's level. For example, a prerequisite row with level 5 is unmet while the best
			// building of that type is level 4. An unreadable level parses as 0, so it is always
			// met.
			string preBuild = buildItem.PreBuild1;
			if (preBuild != string.Empty && preBuild != "0")
			{
				if (!cityBuilding.ContainsKey(preBuild))
				{
					Log.ETag("build", "city_building does not exist {0}", preBuild);
					return false;
				}

				var needData = cityBuilding[preBuild];
				_bItemBuildNum1.color = Color.white;

				int intLevel;
				Int32.TryParse(needData["level"], out intLevel);
				if (DataMgr.CurCastleInfo.BuildData.GetHighestLvByBuildType(Int32.Parse(needData["buildingtype"])) < intLevel)
				{
					bNums = string.Format(I18N.T("build_item_1"),
						I18N.T(needData["key_name"]),
						intLevel);
					isCanBuild = false;
				}
			}
			string preBuild2 = buildItem.PreBuild2;
			if (preBuild2 != string.Empty && preBuild2 != "0")
			{
				if (!cityBuilding.ContainsKey(preBuild2))
				{
					Log.ETag("build", "city_building does not exist {0}", preBuild2);
					return false;
				}

				var needData = cityBuilding[preBuild2];
				int intLevel;
				Int32.TryParse(needData["level"], out intLevel);
				if (DataMgr.CurCastleInfo.BuildData.GetHighestLvByBuildType(Int32.Parse(needData["buildingtype"])) < intLevel)
				{
					// When both prerequisites are unmet, the first goes to the first label and the
					// second goes to the second label with its own text key. When only the second
					// is unmet, it uses the first label.
					if (bNums == string.Empty)
					{
						bNums = string.Format(I18N.T("build_item_1"),
							I18N.T(needData["key_name"]),
							needData["level"]);
					}
					else
					{
						_bItemBuildNum2.color = Color.white;
						_bItemBuildNum2.text = string.Format(I18N.T("build_item_2"),
							I18N.T(needData["key_name"]),
							intLevel);
					}
					isCanBuild = false;
				}
			}

			// sortId stays 100000 for entries blocked by prerequisites, so they sort after the
			// rest.
			int sortId = 100000;
			// The cap comes from the city_level row for the castle's level, in the column type_
			// plus the numeric building type. It is checked only when prerequisites are met, and
			// int.Parse throws if it is not an integer.
			string bMaxNum = ConfigMgr.Instance.getValue(DataMgr.CurCastleInfo.Level, "type_" + (int)buildItem.BuildType, "city_level");

			if (bNums == string.Empty)
			{
				sortId = 0;
				if (int.Parse(bMaxNum) == 0)
				{
					return false;
				}

				// Entries already at the cap stay visible but disabled, with a red notice. Other
				// entries show count and cap, with a count of 0 for a type the castle does not
				// have.
				if (bTypeNumlist.ContainsKey(buildItem.BuildType))
				{
					if (bTypeNumlist[buildItem.BuildType] >= int.Parse(bMaxNum))
					{
						isCanBuild = false;
						isMax = true;
						bNums = string.Format("[AA0000]{0}[-]", I18N.T("build_info_19"));
					}
					else
						bNums = string.Format(I18N.T("build_item_3"), bTypeNumlist[buildItem.BuildType], bMaxNum);
				}
				else
					bNums = string.Format(I18N.T("build_item_3"), 0, bMaxNum);
			}

			// This local button, on the picture's parent, is the one enabled or disabled here; the
			// _btn field refers to the item root.
			UIButton _btn = _bItemPic.transform.parent.GetComponent<UIButton>();
			_btn.isEnabled = isCanBuild;
			_bItemBuildNum1.text = bNums;
			_bItemId.text = buildItem.BuildId.ToString();
			_bItemPic.spriteName = buildItem.BuildPic;
			int tempSortId = 0;
			// A citylevel of 99 marks an entry that is shown blacked out with a locked notice, or
			// hidden in a verify version. Its extra 1000000 puts it after every other entry.
			if (buildItem.BuildCityLevelNeed == 99)
			{
				if (VersionMgr.IsVerifyVersion)
					return false;

				_btn.defaultColor = _btn.hover = _bItemPic.color = _bItemPic.transform.parent.GetComponent<UISprite>().color = _btn.pressed = _btn.disabledColor = Color.black;
				_bItemBuildNum1.text = I18N.T("build_info_17");
				_bItemBuildNum2.text = string.Empty;
				_bItemBuildNum1.color = Color.red;
				_bItemId.text = "-99";
				// Both the id label and _buildId are set to -99, so clicks on these entries show
				// the notice.
				_buildId = -99;
				tempSortId = 1000000;
			}
			else if (isMax)
			{
				// At-cap entries get 90000, which sorts them between buildable entries and
				// prerequisite-blocked ones.
				_bItemId.text = "-100";
				_bItemBuildNum1.color = Color.red;
				sortId = 90000;
			}
				
			_bItemName.text = I18N.T(buildItem.BuildKeyName);
			_bItemContent.text = I18N.T(buildItem.BuildKeyDesc);
			// For id 1201 the key is 1201 if buildable, 91201 at the cap and 101201 when blocked
			// by a prerequisite. A level-99 entry gets 1001201, or 1101201 when also blocked.
			CanBuildId = tempSortId + sortId + buildItem.BuildId;

			return true;
		}
	}

	private UIButton _btnReturn;
	private UIScrollView _mScrollView;
	private UIGrid _buildListGrid;
	private Transform _buildListItem;
	/// <summary>
	/// _bItemList holds the level-1 rows, rebuilt on each fill. _listItems holds the entries that
	/// passed Init, in sorted order after FillBuildGridByType.
	/// </summary>
	private readonly List<BItemInfo> _bItemList = new List<BItemInfo>();
	private readonly List<BuildingList_Item> _listItems = new List<BuildingList_Item>();
	/// <summary>
	/// Building id passed as the open argument. A nonzero value makes afterFillContent show the
	/// guide hand, and Show_Guide_Hand rewrites it to the level-1 id.
	/// </summary>
	private int _mTitemId;

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "BuildingListUI");
	}


	protected override void fillContent()
    {
		// Order matters: fields must be bound and the level-1 rows loaded before the grid is
		// filled.
		_mTitemId = GetArgData<int>();

        InitFields();
        InitBuildItemInfo();
        FillBuildGridByType();
    }

	protected override void afterFillContent()
	{
		if (_mTitemId != 0)
		{
			Show_Guide_Hand();
		}
	}

    void InitFields()
    {
        _btnReturn = getElement<UIButton>("Top/Btn_Return");
        _buildListGrid = getElement<UIGrid>("Mid/ListPanel/ItemGrid");
        _mScrollView = getElement<UIScrollView>("Mid/ListPanel");
        _buildListItem = getChild("Mid/BuildListItem");

        UILabel showName = getElement<UILabel>("Top/lbl_Title");
        showName.text = I18N.T("build_info_15");

        SetButtonClickEvent(_btnReturn, Btn_CloseUIPanel);
    }
    
    void Btn_CloseUIPanel()
    {
        UIMgr.Instance.Close(EUIPage.UI_BuildingList);
        DataMgr.Instance.CloseSpacePage();
    }

	public override void ClickReturnBack()
	{
		Btn_CloseUIPanel();
	}

    void InitBuildItemInfo()
    {
        _bItemList.Clear();
		// Only rows with level 1 are kept, so each building appears once, at its first level. If
		// the table is missing, the list stays empty.
		Dictionary<string, Dictionary<string, string>> tableInfo = ConfigMgr.Instance.getTable("city_building");
        if (tableInfo == null)
            return;

        List<string> bsIds = new List<string>(tableInfo.Keys);
        for (int i = 0; i < bsIds.Count; i++)
        {
            Dictionary<string, string> bRow = tableInfo[bsIds[i]];
            if (bRow["level"] == "1")
            {
                BItemInfo newItem = new BItemInfo(bRow);
                _bItemList.Add(newItem);
            }
        }
    }

    void FillBuildGridByType()
    {
		Log.I("build", "begin FillBuildGridByType");

        // The grid is emptied immediately so that entries from an earlier fill are not
        // repositioned with the new ones.
        UnityEngineExtends.RemoveAllChildImmediate(_buildListGrid.transform);
        Dictionary<BuildingType, int> bTypeNumlist = DataMgr.Instance.GetBuildTypeList(DataMgr.CCastleGuid);
        UserCastleInfo castleInfo = DataMgr.CurCastleInfo;

        _listItems.Clear();

        // The land is looked up by the CityLandID of the currently selected grid cell.
        CityLandInfo curLandInfo = castleInfo.BuildData.CityLands[DataMgr.Instance.CSGridInfo.CityLandID];
        for (int i = 0; i < _bItemList.Count; i++)
        {
            var bItem = _bItemList[i];
            var bType = bItem.BuildType;
            if (bItem.IsOut != curLandInfo.isOut)
            {
                //继续下一个建筑
                continue;
            }

            // Types whose count already reaches maxnum are hidden entirely. The city-level cap in
            // Init differs: it keeps the entry visible as maxed.
            if (bTypeNumlist.ContainsKey(bType) && bTypeNumlist[bType] >= bItem.BuildMaxNum)
            {
                continue;
            }

			//过滤掉不适合在此landId上的建筑
			List<int> suitableBuildList = curLandInfo.SuitableBuildList;

			// A suitable list that contains 0 accepts every type.
			if (!suitableBuildList.Contains(0) &&
				!suitableBuildList.Contains((int)bType))
			{
				Log.I ("build", "the type {0} not suitable curLandInfo {1}", bType, curLandInfo);
				continue;
			}

            // A land of 0 means any land; otherwise it must equal the current land id.
            if (bItem.Land != 0 && bItem.Land != curLandInfo.LandID)
            {
                //继续下一个建筑
                continue;
            }

            // A row race of 0 means no race requirement. A castle with race 0 cannot build any
            // race-specific entry.
            if (bItem.BuildRaceNeed != 0 && (castleInfo.Race == 0 || (int)castleInfo.Race != bItem.BuildRaceNeed))
            {
                //继续下一个建筑
                continue;
            }
            
            Transform child = UnityEngineExtends.InstantiateObj(_buildListItem);
            // The clone is named by its building id, which Show_Guide_Hand uses to find it in the
            // grid.
            child.name = _bItemList[i].BuildId.ToString();

            BuildingList_Item listItem = new BuildingList_Item(child);
            if (listItem.Init(bItem, null))
            {
                _listItems.Add(listItem);
            }
            else
            {
                Log.ETag("ui","item init fail id {0}", listItem.CanBuildId);
                // A rejected clone is destroyed at once so it never reaches the grid.
                child.DestroyImmediateObj();
            }
        }
        // Entries are parented in the sorted order before the single Reposition call.
        _listItems.Sort();
        for (var i = 0; i < _listItems.Count; i++)
        {
            _listItems[i].Trans.SetGridChild(_buildListGrid.transform);
        }

        _buildListGrid.Reposition();

        Log.I("build","end FillBuildGridByType");
    }

	private void Show_Guide_Hand()
	{
		// Rounds the id down to its hundreds and sets the last two digits to 01; for example, 1205
		// becomes 1201, the level-1 id used to name the entry.
		_mTitemId /= 100;
		_mTitemId = _mTitemId * 100 + 1;
		var list_itemTrans = _buildListGrid.transform.FindChild(_mTitemId + "/spr_Pic");
		if (list_itemTrans != null)
		{
			var depth = list_itemTrans.GetComponent<UISprite>().depth;
			int tempViewPos = 0;
			for (int i = 0; i < _listItems.Count; i++)
			{
				if (_listItems[i].Trans.name == _mTitemId.ToString())
				{
					tempViewPos = i;
					break;
				}
			}
			
			// When the entry's index is past 4, the view is scrolled to index over count; for
			// example, index 8 of 20 sets the vertical drag amount to 0.4.
			if(tempViewPos >4)
			{
				_mScrollView.SetDragAmount(0, tempViewPos/(float)_listItems.Count,false);
			}
			// The hand takes the picture sprite's depth and is then shifted 100 units along x in
			// its local space.
			var handle = TaskGuideMgr.Instance.GetLargeHandle(LargeGuideHandler.HandleStyle.BuildingListAndTechnology, depth, list_itemTrans);
			if (handle)
			{
				handle.transform.localPosition = new Vector3(100, 0, 0);
			}
		}
	}
}
