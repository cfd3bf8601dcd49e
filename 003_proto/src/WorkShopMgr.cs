/*
 * Tracks the current city's resource and workshop buildings as CityResObj entries and drives their
 * tips and reward popups; entries of one building type share a ResObjTipGroup. LoadRes rebuilds
 * the entries from DataMgr for six building types, then AfterLoadObjAndInfo shows each entry's tip
 * from the castle's workshop data; AddLand and ChangeLandBuild later update or add single entries.
 * ReqWorkShopInfo and ReqWorkShopReward send requests to the game server. ProcessWorkShopReward
 * handles the reward reply: it stamps the resource's collection time and either opens the reward
 * UI or splits the amount over that type's entries. Groups survive LoadRes and are cleared only by
 * Dispose.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// 工坊管理类
/// </summary>
public class WorkShopMgr
{
    private static WorkShopMgr _instance;
    private static readonly object Locker = new object();

    public static WorkShopMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                // The second null check inside the lock stops two threads that both passed the
                // first check from each creating an instance.
                lock (Locker)
                {
                    if (_instance == null)
                    {
                        _instance = new WorkShopMgr();
                    }
                }
            }
            return _instance;
        }
    }


    /// <summary>
    /// Disposes every group and every entry and empties both collections, so the next LoadRes
    /// starts with fresh groups as well as fresh entries.
    /// </summary>
    public void Dispose()
    {
        ClearGroups();
        ClearObjs();
    }

    /// <summary>
    /// Set by LoadRes and not reset in this class; until it is set, AfterLoadObjAndInfo returns
    /// without showing tips.
    /// </summary>
    private bool _inited;

    /// <summary>
    /// One entry per loaded building; each holds the group for its type from _groups, so several
    /// entries can share one group.
    /// </summary>
    private readonly List<CityResObj> _resObjs = new List<CityResObj>();
    private readonly Dictionary<BuildingType, ResObjTipGroup> _groups = new Dictionary<BuildingType, ResObjTipGroup>();

    /// <summary>
    /// load resObjs
    /// </summary>
    /// <param name="cityid"></param>
    public void LoadRes(int cityid)
    {
        Log.I("workshop", "LoadLandRes cityid:{0}", cityid);

        //remove all objs & reward tips
        ClearObjs();

        //load all res child
        LoadBuilds(cityid, BuildingType.btype_food);            //food
        LoadBuilds(cityid, BuildingType.btype_wood);            //wood
        LoadBuilds(cityid, BuildingType.btype_stone);           //stone
        LoadBuilds(cityid, BuildingType.btype_iron);            //iron
        LoadBuilds(cityid, BuildingType.btype_silver);          //silver
        LoadBuilds(cityid, BuildingType.btype_workshop);        //workshop

        // The flag must be set before the call, or the guard in AfterLoadObjAndInfo would skip the
        // tip pass.
        _inited = true;
        AfterLoadObjAndInfo(cityid);
    }

    private void ClearGroups()
    {
        if (_groups.Count > 0)
        {
            // Clear runs after the loop because clearing a dictionary while its Keys are being
            // enumerated would throw.
            foreach (var key in _groups.Keys)
            {
                _groups[key].Dispose();
            }
            _groups.Clear();
        }
    }

    private void ClearObjs()
    {
        if (_resObjs.Count > 0)
        {
            for (int i = 0, imax = _resObjs.Count; i < imax; i++)
            {
                _resObjs[i].Dispose();
            }
            _resObjs.Clear();
        }
    }

    /// <summary>
    /// btype to itype
    /// </summary>
    /// <param name="bType"></param>
    /// <returns></returns>
    public int Convert2IType(BuildingType bType)
    {
        // Numeric type used in mill requests: food 1, wood 2, stone 3, iron 4, silver 5, workshop
        // 6; any other type gives 0.
        var iType = 0;
        switch (bType)
        {
            case BuildingType.btype_food:
                iType = 1;
                break;
            case BuildingType.btype_wood:
                iType = 2;
                break;
            case BuildingType.btype_stone:
                iType = 3;
                break;
            case BuildingType.btype_iron:
                iType = 4;
                break;
            case BuildingType.btype_silver:
                iType = 5;
                break;
            case BuildingType.btype_workshop:
                iType = 6;
                break;
        }
        return iType;
    }

    /// <summary>
    /// itype to btype
    /// </summary>
    /// <param name="btype"></param>
    /// <returns></returns>
    public BuildingType Convert2BType(int btype)
    {
        // Inverse of Convert2IType: 1 to 6 give the matching types back, and any other number
        // gives btype_none.
        var bType = BuildingType.btype_none;
        switch (btype)
        {
            case 1:
                bType = BuildingType.btype_food;
                break;
            case 2:
                bType = BuildingType.btype_wood;
                break;
            case 3:
                bType = BuildingType.btype_stone;
                break;
            case 4:
                bType = BuildingType.btype_iron;
                break;
            case 5:
                bType = BuildingType.btype_silver;
                break;
            case 6:
                bType = BuildingType.btype_workshop;
                break;
        }
        return bType;
    }

    /// <summary>
    /// load all builds by city id
    /// </summary>
    /// <param name="cityid"></param>
    private void LoadBuilds(int cityid, BuildingType type)
    {
        Log.V("workshop", "LoadBuilds cityid {0} type {1}", cityid, type);

        var infos = DataMgr.Instance.GetCityBuildListByType(cityid, type);
        // A null or empty list adds nothing; null entries or entries without a BuildObj are logged
        // and skipped, so the list holds only buildings with a scene object.
        if (infos != null && infos.Count > 0)
        {
            foreach (var info in infos)
            {
                if (info == null)
                {
                    Log.ETag("workshop", "build is null");
                    continue;
                }
                if (info.BuildObj == null)
                {
                    Log.ETag("workshop", "build.BuildObj is null");
                    continue;
                }
                // GetResGroup creates the type's group on first use, so all entries of one type
                // share it.
                _resObjs.Add(new CityResObj(info, type, GetResGroup(type)));
            }
        }
    }

    /// <summary>
    /// add item to res objs
    /// </summary>
    /// <param name="landId"></param>
    /// <param name="buildId"></param>
    public void AddLand(int cityId, int landId, int buildId)
    {
        var castleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (castleInfo == null)
        {
            Log.ETag("castle", "can not found the castle {0}", cityId);
            return;
        }
        // CityLands is indexed by landId. The type comes from the buildingtype column of buildId's
        // row in city_building, parsed as an int and cast to BuildingType, so a non-numeric value
        // makes int.Parse throw.
        var buildInfo = castleInfo.BuildData.CityLands[landId].Build;
        var type = (BuildingType)int.Parse(ConfigMgr.Instance.getValue(buildId, "buildingtype", "city_building"));

        // Matches on the land id, so an object already held for this land is updated and a new
        // building on another land gets its own object.
        var obj = _resObjs.Find(item => item.landID == landId);
        if (obj != null)
        {
            obj.BuildInfo = buildInfo;
            obj.UpDateCityResObj(buildInfo, type, GetResGroup(type));
        }
        else
        {
            // A new entry gets its tip straight away through ShowTip; an existing entry is only
            // refreshed through UpDateCityResObj.
            var newObj = new CityResObj(buildInfo, type, GetResGroup(type));
            ShowTip(newObj, castleInfo);
            _resObjs.Add(newObj);
        }
    }

    /// <summary>
    /// change the build of a land in res objs
    /// </summary>
    /// <param name="landId"></param>
    /// <param name="buildId"></param>
    public void ChangeLandBuild(int cityId, int landId, int buildId, int oldID)
    {
        var castleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (castleInfo == null)
        {
            Log.ETag("castle", "can not found the castle {0}", cityId);
            return;
        }
        var buildInfo = castleInfo.BuildData.CityLands[landId].Build;
        var type = (BuildingType)int.Parse(ConfigMgr.Instance.getValue(buildId, "buildingtype", "city_building"));

        // The existing entry is looked up by matching oldID against landID, while buildInfo comes
        // from landId; when nothing matches, a new entry is added and its tip shown, as in
        // AddLand.
        var obj = _resObjs.Find(item => item.landID == oldID);
        if (obj != null)
        {
            obj.UpDateCityResObj(buildInfo, type, GetResGroup(type));
        }
        else
        {
            var newObj = new CityResObj(buildInfo, type, GetResGroup(type));
            ShowTip(newObj, castleInfo);
            _resObjs.Add(newObj);
        }
    }

    /// <summary>
    /// return group by type
    /// </summary>
    /// <param name="btype"></param>
    /// <returns></returns>
    private ResObjTipGroup GetResGroup(BuildingType btype)
    {
        // Creates and stores a group the first time a type is requested; later calls return the
        // same instance.
        if (!_groups.ContainsKey(btype))
        {
            _groups[btype] = new ResObjTipGroup(btype);
        }
        return _groups[btype];
    }

    private List<CityResObj> FilterObjs(int btype)
    {
        // The server's numeric type is converted first; an unknown number becomes btype_none and
        // selects only entries of that type.
        BuildingType bType = Convert2BType(btype);
        return _resObjs.FindAll(item => item.Type == bType);
    }

    /// <summary>
    /// Opens the reward UI with the item list; ProcessReward uses it for the workshop type 6.
    /// </summary>
    private void ShowReward(List<proto.new_message.Reward_Item_Data> datas)
    {
        UiOpener.OpenRewardUi(datas);
    }

    public int GetOutput(int level, BuildingType type)
    {
        // GetId picks the row of city_building_func_c and GetField picks the column. Workshop and
        // unknown types have no row id, so they log an error and return 0; an empty cell also
        // gives 0, and a non-numeric cell makes int.Parse throw.
        var xmlfield = GetField(type);
        var id = GetId(level, type);

        if (id == 0)
        {
            Log.ETag("workshop", "cant found the record in city_building_func_c level {0} type {1}", level, type);
            return 0;
        }

        if (string.IsNullOrEmpty(xmlfield))
        {
            Log.ETag("workshop", "cant found the field in city_building_func_c level {0} type {1}", level, type);
            return 0;
        }

        var value = ConfigMgr.Instance.getValue(id, xmlfield, "city_building_func_c");
        if (string.IsNullOrEmpty(value))
        {
            return 0;
        }
        return int.Parse(value);
    }

    private int GetId(int level, BuildingType type)
    {
        var id = 0;
        switch (type)
        {
            case BuildingType.btype_food:
                id = 420;
                break;

            case BuildingType.btype_wood:
                id = 441;
                break;

            case BuildingType.btype_stone:
                id = 462;
                break;

            case BuildingType.btype_iron:
                id = 483;
                break;

            case BuildingType.btype_silver:
                id = 21;
                break;
        }
        // The row id is the type's base id plus the level, e.g. wood at level 3 gives 441 + 3 =
        // 444; types without a base id give 0, which GetOutput treats as not found.
        return id > 0 ? id + level : 0;
    }

    private string GetField(BuildingType btype)
    {
        // Column holding the output value for each resource type; any other type gives an empty
        // string.
        switch (btype)
        {
            case BuildingType.btype_food:
                return "func_20";

            case BuildingType.btype_wood:
                return "func_22";

            case BuildingType.btype_stone:
                return "func_24";

            case BuildingType.btype_iron:
                return "func_26";

            case BuildingType.btype_silver:
                return "func_6";

            default: return string.Empty;
        }
    }

    /// <summary>
    /// show reward items
    /// </summary>
    /// <param name="items"></param>
    /// <param name="value"></param>
    private void ShowReward(List<CityResObj> items, int value)
    {
        // Splits the server's value across the entries in proportion to each one's configured
        // output. Example: value 100 with outputs 30 and 10 gives a total of 40, so the entries
        // show 75 and 25. Each share is rounded on its own, so three equal entries with value 100
        // show 33 each, 99 in all. A value of 0 or less shows nothing.
        if (value > 0)
        {
            int total = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].BuildInfo == null) continue;
                total += GetOutput(items[i].BuildInfo.BuildLv, items[i].BuildInfo.BuildType);
            }

            //value / total = ? / everyTotal
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].BuildInfo == null) continue;
                var everyTotal = GetOutput(items[i].BuildInfo.BuildLv, items[i].BuildInfo.BuildType);
                // Multiplying by 1f makes the division float, so a share smaller than one unit is
                // not truncated to 0 before rounding.
                var showValue = Mathf.RoundToInt(value * 1f * everyTotal / total);
                items[i].ShowReward(showValue);
            }
        }
    }

    /// <summary>
    /// 领取工坊收益处理
    /// </summary>
    /// <param name="bytes"></param>
    public void ProcessWorkShopReward(byte[] bytes)
    {
        // Deserializes the mill reward reply from the raw bytes and hands it to ProcessReward.
        var data = Serialize.Gamelogic_Deserialize<s2c_get_mill_reward_response>(bytes);
        ProcessReward(data);
    }

    private void ProcessReward(s2c_get_mill_reward_response resp)
    {
        // A nonzero error_id only opens the server error dialog. A reply for a city other than the
        // current castle is logged and ignored.
        if (resp.error_id == 0)
        {
            if (resp.city_id == DataMgr.CCastleGuid)
            {
                var items = FilterObjs(resp.type);
                var bType = Convert2BType(resp.type);
                var castleinfo = DataMgr.CurCastleInfo;
                // Sets the collected resource's WorkshopUpdateTime to the current server time
                // truncated to int; the workshop type has no case here and keeps its time.
                switch (bType)
                {
                    case BuildingType.btype_food:
                        castleinfo.Res_food.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                        break;
                    case BuildingType.btype_wood:
                        castleinfo.Res_wood.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                        break;
                    case BuildingType.btype_stone:
                        castleinfo.Res_stone.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                        break;
                    case BuildingType.btype_iron:
                        castleinfo.Res_iron.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                        break;
                    case BuildingType.btype_silver:
                        castleinfo.Res_sliver.WorkshopUpdateTime = (int)DateTimeUtil.ServerTime;
                        break;
                }

                //get item
                if (resp.type == 6)
                {
                    ShowReward((resp.item_list));
                }
                else
                {
                    ShowReward(items, resp.value);
                }
            }
            else
            {
                Log.ETag("workshop", "unbeliable");
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    public void AfterLoadObjAndInfo(int cityid)
    {
        // Returns early if LoadRes has not run or DataMgr has no castle for this id; otherwise
        // shows the tip of each loaded entry from that castle's data.
        if (!_inited)
        {
            Log.DTag("workshop", "land info not inited cityid {0}", cityid);
            return;
        }

        var castle = DataMgr.Instance.GetCastleInfoByGuid(cityid);
        if (castle == null)
        {
            Log.DTag("workshop", "does not have the castle data cityid {0}", cityid);
            return;
        }

        Log.I("workshop", "AfterLoadObjAndInfo cityid {0}", cityid);
        for (int i = 0, imax = _resObjs.Count; i < imax; i++)
        {
            ShowTip(_resObjs[i], castle);
        }
    }

    private void ShowTip(CityResObj obj, UserCastleInfo castle)
    {
        // Each resource entry gets the castle's WorkshopRes for its type. The workshop entry's tip
        // is shown only when the castle has a workshop item and the current castle's highest-level
        // workshop exists and is not locked. Entries of other types get no call.
        switch (obj.Type)
        {
            case BuildingType.btype_food:
                obj.ShowTip(castle.Res_food.WorkshopRes);
                break;
            case BuildingType.btype_wood:
                obj.ShowTip(castle.Res_wood.WorkshopRes);
                break;
            case BuildingType.btype_stone:
                obj.ShowTip(castle.Res_stone.WorkshopRes);
                break;
            case BuildingType.btype_iron:
                obj.ShowTip(castle.Res_iron.WorkshopRes);
                break;
            case BuildingType.btype_silver:
                obj.ShowTip(castle.Res_sliver.WorkshopRes);
                break;
            case BuildingType.btype_workshop:
                var build = DataMgr.CurCastleInfo.BuildData.GetHighestLvBuild(BuildingType.btype_workshop);
                obj.ShowWorkshopTip(castle.HaveWorkShopItem && build != null && build.State != buildState.locked);
                break;
        }
    }

    /// <summary>
    /// 请求工坊收益
    /// </summary>
    /// <param name="cityid"></param>
    public void ReqWorkShopInfo(int cityid)
    {
        // The city id is sent as a uint with a null callback; a negative id would wrap to a large
        // unsigned value under C#'s default unchecked casts.
        var req = new c2s_get_mill_info_request
        {
            city_id = (uint)cityid,
        };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mill_info_request, Serialize.GetProtocolBuffer(req), null);
    }

    /// <summary>
    /// 领取工坊收益
    /// </summary>
    /// <param name="cityid"></param>
    /// <param name="btype"></param>
    public void ReqWorkShopReward(int cityid, BuildingType btype)
    {
        // A building type outside the six mapped ones is sent as type 0.
        var type = Convert2IType(btype);
        var req = new c2s_get_mill_reward_request
        {
            city_id = (uint)cityid,
            type = type
        };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mill_reward_request, Serialize.GetProtocolBuffer(req), null);
    }
}
