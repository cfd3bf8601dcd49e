/*
 * Holds one city building's runtime state and keeps its scene markers in step with the game. The
 * constructors fill the ID, land, type, level and outside flag from the city_building config row,
 * and they subscribe to the player-level and castle events. The event handlers act only while
 * BuildObj is set and the building is locked: they recompute the lock text from
 * city_building_unlock, and assigning LockLv is what places the lock tag in the UI. CheckBuildUp
 * tests the requirements in the row for the next level (BuildID + 1), and RefreshUpSpriteState
 * turns that result into the upgrade marker's visibility.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using Debug = Log;

public class CityBuildInfo
{
    public int BuildID = 0;
    public int LandID = 0;
    public BuildingType BuildType = BuildingType.btype_none;
    public int BuildLv = 0;
    private string _lockLv;
    public bool IsOutside = false;
    public buildState State = buildState.normal;
    /// <summary>
    /// 模型GameObject
    /// </summary>
    public Transform BuildObj = null;
    /// <summary>
    /// 等级挂件
    /// </summary>
    public Transform LvTagObj = null;
    /// <summary>
    /// 升级挂件
    /// </summary>
    public Transform UpTagObj = null;
    /// <summary>
    /// 建筑名字
    /// </summary>
    public Transform NameObj = null;

    /// <summary>
    /// 替换特效
    /// </summary>
    public Transform ChangeFx = null;

    /// <summary>
    /// 头顶唤醒按钮
    /// </summary>
    public Transform BuildIconFx = null;

    /// <summary>
    /// Column names of a city_building row in the order CheckBuildUp walks them: 0 is the castle
    /// level, 1 and 2 are prerequisite building row IDs, 3 is an item ID whose count sits at 4, and
    /// 5 to 9 are castle resource amounts. Reordering this array changes which branch handles each
    /// column.
    /// </summary>
    private readonly string[] _resItemNames = new string[]
    {"citylevel", "preb1", "preb2", "item", "itemnum", "food", "wood", "stone", "iron"
        , "sliver"};

    /// <summary>
    /// Leaves every ID at 0 and the type at none; only the event subscriptions are made, so the
    /// fields must be filled later.
    /// </summary>
    public CityBuildInfo()
    {
        EventMgr.Instance.AddEventListener<int>(EventEnum.BUILDLV_CHANGED, OnUserLevelChanged);
        EventMgr.Instance.AddEventListener<UserCastleInfo>(EventEnum.CASTLE_NAMECHAGED, OnCastleLevelChanged);
    }


    /// <summary>
    /// Uses the same value for BuildID and LandID and reads no config, so BuildType and BuildLv
    /// keep their defaults.
    /// </summary>
    public CityBuildInfo(int id, buildState state)
    {
        this.BuildID = id;
        this.LandID = id;
        this.State = state;
        EventMgr.Instance.AddEventListener<int>(EventEnum.BUILDLV_CHANGED, OnUserLevelChanged);
        EventMgr.Instance.AddEventListener<UserCastleInfo>(EventEnum.CASTLE_NAMECHAGED, OnCastleLevelChanged);
    }

    /// <summary>
    /// A missing config row is only logged, and the type, level and outside flag then keep their
    /// defaults; both handlers are subscribed in every case.
    /// </summary>
    public CityBuildInfo(int bId, int landId, buildState state)
    {
        this.BuildID = bId;
        this.LandID = landId;
        this.State = state;
        Dictionary<string, string> line = ConfigMgr.Instance.getLine(bId, "city_building");
        if (line != null)
        {
            BuildType = (BuildingType) int.Parse(line["buildingtype"]);
            BuildLv = int.Parse(line["level"]);
            // Any non-zero outside value counts as outside.
            IsOutside = (int.Parse(line["outside"]) == 0) ? false : true;
        }
        else
        {
            Debug.ETag("cfg", "can not found the record id {0} table city_building", bId);
        }
        EventMgr.Instance.AddEventListener<int>(EventEnum.BUILDLV_CHANGED, OnUserLevelChanged);
        EventMgr.Instance.AddEventListener<UserCastleInfo>(EventEnum.CASTLE_NAMECHAGED, OnCastleLevelChanged);
    }

    public string LockLv
    {
        get { return _lockLv; }
        set
        {
            // Only a changed, non-empty value is stored and shown; assigning string.Empty leaves
            // the previous text and tag as they are.
            if (_lockLv != value && value != string.Empty)
            {
                Debug.I("build", "end UpdateLockLv BuildType {0} locklv {1}", BuildType, value);
                _lockLv = value;
                Vector3 offset = UIMgr.Instance.GetOffset(BuildType);
                // The tag is placed only when UIMgr reports a LockTagItem tag; otherwise the new
                // text is stored without a marker.
                if (UIMgr.Instance.GetTag("LockTagItem", true))
                {
                    UIMgr.Instance.SetBuildLockTag(this, offset);
                }
            }
        }
    }

    /// <summary>
    /// 当前是否可以解锁
    /// </summary>
    public bool CanUnlock
    {
        get
        {
            // A city_lv requirement takes precedence, and when it exists player_lv is not
            // consulted even if the castle level falls short. For example, city_lv "5" with castle
            // level 4 returns false regardless of the player's level.
            string strCityLv = ConfigMgr.Instance.getValue((int) this.BuildType, "city_lv", "city_building_unlock");
            string strPlayerLv = ConfigMgr.Instance.getValue((int) this.BuildType, "player_lv", "city_building_unlock");
            if (!string.IsNullOrEmpty(strCityLv))
            {
                UserCastleInfo userCastle = DataMgr.CurCastleInfo;
                if (userCastle.Level >= int.Parse(strCityLv))
                {
                    return true;
                }
            }
            else if (!string.IsNullOrEmpty(strPlayerLv))
            {
                int userLv = DataMgr.Instance.UserData.Level;
                if (userLv >= int.Parse(strPlayerLv))
                {
                    return true;
                }
            }
            else
            {
                //不应该出现
                Debug.ETag("alliance", "配置表city_building_unlock异常 type {0}", this.BuildType);
            }
            // Reached when the requirement is unmet or when the row has neither column.
            return false;
        }
    }

    private void OnCastleLevelChanged(CoreEvent<UserCastleInfo> arg)
    {
        // Only events for the current castle (CCastleGuid) are handled, and only for buildings
        // that have a scene object.
        if (this.BuildObj && arg.Data.CastleId == DataMgr.CCastleGuid)
        {
            UpdateLockLvByCastle(arg.Data);
        }
    }

    private void OnUserLevelChanged(CoreEvent<int> arg)
    {
        if (this.BuildObj)
        {
            // The event's int payload is not used; the level is read from DataMgr instead.
            UpdateLockLvByPlayer(DataMgr.Instance.UserData.Level);
        }
    }


    /// <summary>
    /// Refreshes the building from the city_building row for bId; unlike the constructors, it
    /// leaves LandID alone.
    /// </summary>
    public void UpdateInfo(int bId, buildState state)
    {
        this.BuildID = bId;
        this.State = state;
        Dictionary<string, string> line = ConfigMgr.Instance.getLine(bId, "city_building");
        if (line != null)
        {
            BuildType = (BuildingType) int.Parse(line["buildingtype"]);
            int buildLv = int.Parse(line["level"]);
            IsOutside = (int.Parse(line["outside"]) == 0) ? false : true;
            //更新是否可以建造
            DataMgr.Instance.RefreshAllLandUpState();
            // BuildLv only rises here: a row with a lower level than the stored one leaves BuildLv
            // unchanged.
            if (buildLv > this.BuildLv)
            {
                this.BuildLv = buildLv;
            }
            if (state == buildState.normal)
            {
                string typekey = string.Empty;
                // Two specific building IDs send a named event through GalveniaSDK when reported
                // in the normal state; other IDs send nothing.
                switch (bId)
                {
                    case 10004:
                        typekey = "city4";
                        break;
                    case 10006:
                        typekey = "city6";
                        break;
                }
                if (!string.IsNullOrEmpty(typekey))
                {
                    GalveniaSDK.SendEvent(typekey);
                }
            }
        }
        else
        {
            Debug.ETag("cfg", "can not found the record id {0} table city_building", bId);
        }
    }

    /// <summary>
    /// 数据更新
    /// </summary>
    /// <param name="info"></param>
    public void UpdateInfo(proto.new_message.city_build_info info)
    {
        // Copies only the IDs and the state from the server message; type and level are not
        // refreshed from config here.
        this.BuildID = (int) info.build_id;
        this.State = (buildState) info.build_state;
        this.LandID = (int) info.tile_id;
    }

    public bool isUp = false;

    /// <summary>
    /// 查询是否可以升级
    /// </summary>
    /// <returns></returns>
    public bool CheckBuildUp()
    {
        // flag starts false and is overwritten by each checked column. A true result therefore
        // needs at least one non-empty, non-"0" requirement and no failure; a row with every
        // column empty or "0" yields false.
        bool flag = false;
        //判断当前建筑可以升级，必须是正常的状态 
        if (this.State == buildState.normal)
        {
            //查询建筑可以升级
            Dictionary<string, Dictionary<string, string>> citybuildcofig = ConfigMgr.Instance.getTable("city_building");
            UserCastleInfo userCastle = DataMgr.CurCastleInfo;
            //判断当前是否已经达到最高级
            int nextBundId = this.BuildID + 1;
            Dictionary<string, string> curBuild = ConfigMgr.Instance.getLine(this.BuildID, "city_building");
            var builMaxLv = ConfigMgr.Instance.GetBuildMaxLv((BuildingType) int.Parse(curBuild["buildingtype"]));
            // Stops at the configured maximum for this building type, so the next row is never
            // read for a maxed building.
            if (this.BuildLv >= builMaxLv)
            {
                 return flag;
            }
            //还是不要提示给玩家了
            BaseBar castle_upgrade = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building, 0);
            if (castle_upgrade != null)
            {
                if (castle_upgrade.IsBusy)
                    return flag;
            }

            for (int i = 0; i < _resItemNames.Length; i++)
            {
                string checkstr = citybuildcofig[nextBundId.ToString()][_resItemNames[i]];
                // Empty and "0" mean there is no requirement for that column, so the column is
                // skipped.
                if (checkstr != string.Empty && checkstr != "0")
                {
                    if (i == 0)
                    {
                        int lvNeed = int.Parse(checkstr);
                        flag = (userCastle.Level >= lvNeed);
                        if (!flag)
                            break;
                    }
                    else if (i == 1 || i == 2)
                    {
                        int buildtype = int.Parse(citybuildcofig[checkstr]["buildingtype"]);
                        int buildLv = int.Parse(citybuildcofig[checkstr]["level"]);
                        //实时获取建筑的数据
                        CityBuildInfo build = userCastle.BuildData.GetHighestLvBuild((BuildingType) buildtype);
                        // A prerequisite passes when the highest building of that type reaches the
                        // level while normal or destroyed, or exceeds the level in any state. For
                        // example, with required level 3, a level 3 building in another state
                        // fails and a level 4 building passes.
                        flag = (build != null
                                && ((build.BuildLv >= buildLv && (build.State == buildState.normal || build.State == buildState.destroy)) || (build.BuildLv > buildLv)));
                        if (!flag)
                            break;
                    }
                    else if (i == 3)
                    {
                        var itemId = citybuildcofig[nextBundId.ToString()][_resItemNames[i]];
                        if (itemId != "0")
                        {
                            long itemNum = long.Parse(citybuildcofig[nextBundId.ToString()][_resItemNames[i + 1]]);
                            long itemHaveNum = ItemMgr.Instance.GetHaveCountByItemID_Bag(int.Parse(itemId));
                            flag = (itemHaveNum >= itemNum);
                            if (!flag)
                                break;
                        }
                        // Skips index 4, the count column, which was already consumed above as
                        // itemNum.
                        i++;
                    }
                    else if (i > 4)
                    {
                        // Indices 5 to 9 compare against the castle's stock; needing 500 stone
                        // with 450 held, for example, sets flag to false and ends the loop.
                        long haveNum = userCastle.GetResNum(_resItemNames[i]);
                        long needNum = long.Parse(checkstr);
                        flag = (haveNum >= needNum);
                        if (!flag)
                            break;
                    }
                }
            }
        }
        return flag;
    }


    /// <summary>
    /// 检测升级的按钮刷新
    /// </summary>
    public void RefreshUpSpriteState()
    {
        // Stores the result in isUp even when no marker object exists.
        isUp = CheckBuildUp();
        if ((bool) UpTagObj)
        {
            // Here slot 1 of the building queue is checked; while it is busy, the marker is hidden
            // whatever isUp says.
            BaseBar castle_upgrade = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building, 1);
            if (castle_upgrade == null || !castle_upgrade.IsBusy)
            {
                UpTagObj.SetActive(isUp);
            }
            else
            {
                UpTagObj.SetActive(false);
            }
        }
    }

	/// <summary>
	/// 更新锁等级
	/// </summary>
	private void UpdateLockLvByCastle(UserCastleInfo castle) {
		// Only locked buildings show lock text; all others return immediately.
		if( State != buildState.locked )
			return;

		// Buildings without a city_lv requirement are left to the player-level path.
		string s = ConfigMgr.Instance.getValue( (int)BuildType, "city_lv", "city_building_unlock" );
		if( !string.IsNullOrEmpty(s) ) {
			Debug.I( "build", "Update Build LockLv BuildType {0} need citylv {1} curLv {2}", BuildType, s, castle.Level );
			UpdateLockLvByCastle( castle, int.Parse(s) );
		}
	}

	/// <summary>
	/// 更新锁等级
	/// </summary>
	private void UpdateLockLvByCastle(UserCastleInfo castle, int needLv){ 
		// A met requirement sets the tile_unlock_03 text; otherwise tile_unlock_01 is formatted
		// with the needed level and the building's localized name.
		if( castle.Level >= needLv ) {
			LockLv = I18N.T("tile_unlock_03");
		} else {
			string name = ConfigMgr.Instance.getValue( BuildID, "key_name", "city_building" );
			LockLv = string.Format( I18N.T("tile_unlock_01"), needLv, I18N.T(name) );
		}
	}


	/// <summary>
	/// 更新锁等级
	/// </summary>
	private void UpdateLockLvByPlayer(int curLv) {
		if( State != buildState.locked )
			return;

		// Rows without player_lv are left to the castle path.
		string s = ConfigMgr.Instance.getValue( (int)BuildType, "player_lv", "city_building_unlock" );
		if( !string.IsNullOrEmpty(s) ) {
			Debug.I( "build", "Update Build LockLv BuildType {0} need playerlv {1} curLv {2}", BuildType, s, curLv );
			UpdateLockLvByPlayer( curLv, int.Parse(s) );
		}
	}

	/// <summary>
	/// 更新锁等级
	/// </summary>
	private void UpdateLockLvByPlayer(int curLv, int needLv){ 
		// Works like the castle variant but formats tile_unlock_02.
		if( curLv >= needLv ) {
			LockLv = I18N.T("tile_unlock_03");
		} else {
			string name = ConfigMgr.Instance.getValue( BuildID, "key_name", "city_building" );
			LockLv = string.Format( I18N.T("tile_unlock_02"), needLv, I18N.T(name) );
		}
	}

    /// <summary>
    /// 初始化锁等级
    /// </summary>
    public void InitLockLv() {
	    // Checks castle level first and player level second, matching CanUnlock's precedence, and
	    // sets the text without waiting for a level event.
	    if( State == buildState.locked ) {
			string strCityLv = ConfigMgr.Instance.getValue((int)this.BuildType, "city_lv", "city_building_unlock" );
			string strPlayerLv = ConfigMgr.Instance.getValue((int)this.BuildType, "player_lv", "city_building_unlock");
			if (!string.IsNullOrEmpty(strCityLv))
			{
				UserCastleInfo userCastle = DataMgr.CurCastleInfo;
				UpdateLockLvByCastle(userCastle, int.Parse(strCityLv));
			}
			else if (!string.IsNullOrEmpty(strPlayerLv))
			{
				int userLv = DataMgr.Instance.UserData.Level;
				UpdateLockLvByPlayer(userLv, int.Parse(strPlayerLv));
			}
			else
			{
				//不应该出现
				Debug.ETag("alliance", "配置表city_building_unlock异常 type {0}", this.BuildType);
			}
		} else {
			LockLv = string.Empty;
		}
	}
}
