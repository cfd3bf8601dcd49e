/*
 * Holds every city land parcel from the land_info table, each of which may carry a building, and
 * answers questions about those buildings. The constructor builds CityLands once from config.
 * Later calls to SetLand, AddBuild and the update methods change land states and buildings, and
 * ClearCityBuildLandInfo resets them. Most queries scan all lands and skip those without a
 * building. Several level checks go through GetHighestLvBuild.
 */
using System.Collections.Generic;

/// <summary>
/// 用户城内地块及建筑数据  只有土地id和建筑信息
/// </summary>
public class UserCastleBuildData
{
    public Dictionary<int, CityLandInfo> CityLands;	//地块信息
    public UserCastleBuildData()
    {
        Log.I("build", "begin UserCastleBuildData");
        CityLands = new Dictionary<int, CityLandInfo>();
        // Every row except key 73 becomes a land. Add throws if two rows parse to the same LandID.
        Dictionary<string, Dictionary<string, string>> tableData = ConfigMgr.Instance.getTable("land_info");
        foreach (var key in tableData.Keys)
        {
            if (key == "73") //废弃地块
            {
                continue;
            }
            var info = new CityLandInfo();
            Dictionary<string, string> data = tableData[key];
            info.Parse(data);
            CityLands.Add(info.LandID, info);
        }
        Log.I("build", "end UserCastleBuildData");
    }


    /// <summary>
    /// Only a strictly higher level replaces the pick. Among equal levels the first one enumerated
    /// is kept, and a building at level 0 or below is never returned. Returns null when the type
    /// has no building.
    /// </summary>
    public CityBuildInfo GetHighestLvBuild(BuildingType bType)
    {
        CityBuildInfo bInfo = null;
        int maxLv = 0;
        foreach (var land in CityLands.Values)
        {
            if (land.Build != null && land.Build.BuildType == bType && land.Build.BuildLv > maxLv)
            {
                maxLv = land.Build.BuildLv;
                bInfo = land.Build;
            }
        }
        return bInfo;
    }

    /// <summary>
    /// 是否有该建筑被锁的
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool HasBuildLocked(BuildingType type)
    {
        // Judges only the highest-level building of the type, and returns false when there is
        // none.
        CityBuildInfo bInfo = GetHighestLvBuild(type);
        if (bInfo == null)
        {
            return false;
        }
        return bInfo.State == buildState.locked;
    }
    /// <summary>
    /// 获取解锁土地id
    /// </summary>
    /// <returns></returns>
    public int GetCityUnlockingLandId()
    {
        // Returns the first land found that is unlocking or waiting, or 0 when there is none.
        int id = 0;
        foreach (var land in CityLands.Values)
        {
            if (land.State == landState.unlocking || land.State == landState.wait)
            {
                id = land.LandID;
                break;
            }
        }
        return id;
    }

    /// <summary>
    /// 根据城内土地id获取建筑信息
    /// </summary>
    /// <param name="landId"></param>
    /// <returns></returns>
    public CityBuildInfo GetCityBuildInfo(int landId)
    {
        // Returns the land's building, which can be null for a land without one. An unknown land
        // id logs an error and returns null.
        if (CityLands.ContainsKey(landId))
        {
            return CityLands[landId].Build;
        }
        else
        {
            Log.ETag("build", "cant found build info LandID {0}", landId);
        }
        return null;
    }

    /// <summary>
    /// 协议修改土地状态
    /// </summary>
    /// <param name="landId"></param>
    /// <param name="info"></param>
    public void UpDateCityBulidInfo(int landId, CityBuildInfo info)
    {
        // Only the building id and state are copied into the existing building, which must not be
        // null. An unknown land id is ignored without a log.
        if (CityLands.ContainsKey(landId))
        {
            CityLands[landId].Build.UpdateInfo(info.BuildID,info.State);
        }
    }

    public void UpDateBulidInfo(int landId, CityBuildInfo info)
    {
        if (CityLands.ContainsKey(landId))
        {
            // The land's building is replaced with the passed info.
            CityLands[landId].UpdateBuildInfo(info);
        }
    }
    /// <summary>
    /// 根据土地id获取土地信息
    /// </summary>
    /// <param name="landId"></param>
    /// <returns></returns>
    public CityLandInfo GetCityLandInfo(int landId)
    {
        if (CityLands.ContainsKey(landId))
        {
            return CityLands[landId];
        }
        else
        {
            Log.ETag("build", "can not found land LandID:{0}", landId);
        }
        return null;
    }

    /// <summary>
    /// Counts the lands whose building has the given type, comparing the enum with Equals.
    /// </summary>
    public int GetCityBuildCountByType(BuildingType bType)
    {
        int num = 0;
        foreach (var land in CityLands.Values)
        {
            if (land.Build != null)
            {
                if (land.Build.BuildType.Equals(bType))
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Maps each building type to the number of lands carrying it. Types with no building are
    /// absent from the result.
    /// </summary>
    public Dictionary<BuildingType, int> GetBuildTypeList()
    {
        Dictionary<BuildingType, int> dict = new Dictionary<BuildingType, int>();

        foreach (var land in CityLands.Values)
        {
            if (land.Build != null)
            {
                CityBuildInfo bInfo = land.Build;
                if (dict.ContainsKey(bInfo.BuildType) == false)
                {
                    dict.Add(bInfo.BuildType, 1);
                }
                else
                {
                    dict[bInfo.BuildType] += 1;
                }
            }
        }
        return dict;
    }

    public List<CityBuildInfo> GetCityBuildListUsedChange(CityBuildInfo bulid)
    {
        List<CityBuildInfo> list = new List<CityBuildInfo>();

        // Keeps buildings in normal state on the same side (IsOutside) as the given one, and only
        // those whose land has a non-zero type in land_info. int.Parse throws if that cell is
        // missing or not a number.
        foreach (var land in CityLands.Values)
        {
            if (land.Build != null && land.Build.State == buildState.normal && land.Build.IsOutside == bulid.IsOutside)
            {
                int type = int.Parse(ConfigMgr.Instance.getValue(land.LandID, "type", "land_info"));
                if (type != 0)
                {
                    CityBuildInfo bInfo = land.Build;
                    list.Add(bInfo);
                }
            }
        }

        return list;
    }

    public List<CityBuildInfo> GetCityBuildList()
    {
        List<CityBuildInfo> list = new List<CityBuildInfo>();

        foreach (var land in CityLands.Values)
        {
            if (land.Build != null)
            {
                CityBuildInfo bInfo = land.Build;
                list.Add(bInfo);
            }
        }
        return list;
    }

    /// <summary>
    /// 获取某一类型的所有建筑
    /// </summary>
    /// <param name="bType"></param>
    /// <returns></returns>
    public List<CityBuildInfo> GetCityBuildListByType(BuildingType bType)
    {
        List<CityBuildInfo> list = new List<CityBuildInfo>();
        foreach (var land in CityLands.Values)
        {
            if (land.Build != null && land.Build.BuildType == bType)
            {
                CityBuildInfo bInfo = land.Build;
                list.Add(bInfo);
            }
        }
        return list;
    }

    /// <summary>
    /// Counts buildings per building id rather than per type.
    /// </summary>
    public Dictionary<int, int> GetBuildNumList()
    {
        Dictionary<int, int> dict = new Dictionary<int, int>();
        foreach (var land in CityLands.Values)
        {
            if (land.Build != null)
            {
                if (!dict.ContainsKey(land.Build.BuildID))
                {
                    dict.Add(land.Build.BuildID, 1);
                }
                else
                {
                    dict[land.Build.BuildID]++;
                }
            }
        }
        return dict;
    }


    /// <summary>
    /// 获取某一类型的建筑最大等级
    /// </summary>
    /// <returns></returns>
    public int GetHighestLvByBuildType(BuildingType bType)
    {
        int lv = 0;
        // Returns the raw level of the highest building whatever its state, unlike
        // GetHighestBuildLv. Returns 0 when there is none.
        CityBuildInfo bInfo = GetHighestLvBuild(bType);
        if (bInfo != null)
        {
            lv = bInfo.BuildLv;
        }
        return lv;
    }
    /// <summary>
    /// 查询是否有该种建筑
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool  HasBuild(BuildingType type)
    {
        CityBuildInfo bInfo=GetHighestLvBuild(type);
        if (bInfo == null)
        {
            return false;
        }
        // A level-1 building in creating state counts as absent, and so does one in destroy state.
        // A higher-level building in creating state still counts.
        if (bInfo.BuildLv == 1 && bInfo.State == buildState.creating)
        {
            return false;
        }
        if (bInfo.State == buildState.destroy)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 获取某一类型的建筑最大等级
    /// </summary>
    /// <returns></returns>
    public int GetHighestBuildLv(BuildingType bType)
    {
        int lv = 0;
        CityBuildInfo bInfo = GetHighestLvBuild(bType);
        if (bInfo != null)
        {
            // A building in any state other than normal is treated as one level lower. Example: a
            // level-5 building in another state reports 4.
            if (bInfo.State == buildState.normal)
            {
                lv = bInfo.BuildLv;
            }
            else
            {
                lv = bInfo.BuildLv - 1;
            }
        }
        return lv;
    }

    /// <summary>
    /// 根据建筑id获取建筑，建筑id可以为null
    /// </summary>
    /// <param name="buildingId"></param>
    /// <returns></returns>
    public CityBuildInfo GetLandByBuilding(int buildingId)
    {
        // Returns the building, not the land, for the first match on BuildID. Returns null when no
        // building has that id.
        foreach (var land in CityLands.Values)
        {
            if (land.Build != null)
            {
                if (land.Build.BuildID == buildingId)
                {
                    return land.Build;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取某一类型的建筑最大等级
    /// </summary>
    /// <returns></returns>
    public int GetHighestLvByBuildType(int bType)
    {
        // Casts the number to BuildingType and uses the enum overload.
        return GetHighestLvByBuildType((BuildingType)bType);
    }

	/// <summary>
    /// 重置城内土地状态
    /// </summary>
    public void ClearCityBuildLandInfo()
    {
        // Each land keeps its entry but loses its building and is set to locked.
        foreach (var land in CityLands.Values)
        {
            land.UpdateBuildInfo(null);
            land.SetState(landState.locked);
        }
    }

    /// <summary>
    /// 添加建筑
    /// </summary>
    /// <param name="landId"></param>
    /// <param name="bInfo"></param>
    public bool AddBuild(int landId, CityBuildInfo bInfo)
    {
        // Returns false when the land id is unknown or its entry is null, and logs either case.
        bool ret = false;
        if (!CityLands.ContainsKey(landId))
        {
            Log.ETag("build", "cant found the land info landid {0}", landId);
        }
        else
        {
            if (CityLands[landId] == null)
            {
                Log.ETag("build", "land info error is null id:{0}", landId);
            }
            else
            {
                // For a prison, the land id is stored on the current castle and the prison list is
                // requested right after the building is set.
                CityLands[landId].UpdateBuildInfo(bInfo);
                if (bInfo.BuildType == BuildingType.btype_prison)//监狱时发送请求
                {
                    UserCastleInfo castle = DataMgr.CurCastleInfo;
                    castle.PrisonLandId = landId;
                    UIPrisonMsg.ReqPrisonList(null);
                }
                ret = true;
            }
        }
        return ret;
    }

    /// <summary>
    /// 修改土地状态
    /// </summary>
    /// <param name="landId"></param>
    /// <param name="state"></param>
    public bool SetLand(int landId, landState state)
    {
        // Returns true only when the land exists and its entry is not null.
        bool ret = false;
        if (CityLands.ContainsKey(landId))
        {
            if (CityLands[landId] != null)
            {
                CityLands[landId].SetState(state);
                ret = true;
            }
            else
            {
                Log.ETag("build", "地块信息错误 id:{0}======", landId);
            }
        }
        else
        {
            Log.ETag("build", "未知地块 id:{0}======", landId);
        }
        return ret;
    }

    /// <summary>
    /// 城内土地当前数量
    /// </summary>
    /// <returns></returns>
    public int GetUnlockedLandNum()
    {
        // Counting starts at 1, so three lands in normal state give 4.
        int num = 1;
        foreach (var land in CityLands.Values)
        {
            if (land.State == landState.normal)
            {
                num++;
            }
        }
        return num;
    }

    public bool ResetBuild()
    {
        bool ret = false;
        if (CityLands == null || CityLands.Count == 0)
        {
            Log.ETag("build", "CityLands is null or count is 0");
        }
        return ret;
    }
}
