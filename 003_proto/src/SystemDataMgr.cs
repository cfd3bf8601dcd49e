/*
 * Keeps the player's policy state in systemData, held by a lazily created singleton.
 * Snyc_System_Info_Request fetches that state, and System_Info_Response rebuilds systemData from
 * scratch, fills the flat systemDatas id list from config and restarts the reform countdown. The
 * set-target, reform and develop requests patch systemData in place when their replies succeed,
 * and they raise events for the UI. The page-opening methods only read systemData; both
 * System_Info_Request overloads return while it is null, but GetSystemData, OpenSystemCountry and
 * the develop reply need it loaded first.
 */
using proto.new_message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SystemDataMgr
{
    private static SystemDataMgr inst = null;
    public static SystemDataMgr Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new SystemDataMgr();
            }
            return inst;
        }
    }

    private SystemDataMgr()
    {
    }

    #region Send
    /// <summary>
    /// Null until the first info reply arrives, then replaced as a whole by every later one.
    /// </summary>
    public SystemInfoData systemData;

    /// <summary>
    /// Set by the parameterless System_Info_Request from the config type of the target system.
    /// </summary>
    public SystemType systemType;
    /// <summary>
    /// Set to Research whenever the country page is opened.
    /// </summary>
    public OpenSystemType openSystemType;

    /// <summary>
    /// Raised when the tree or country page is opened to choose a target, and cleared by a
    /// successful develop reply.
    /// </summary>
    public bool IsTarget;

    public int ReformSystemTime;

    public void Set_Target_System_Request(TargetSystemData targetData)
    {
        c2s_set_target_system_request request = new c2s_set_target_system_request();
        request.type = targetData.type;
        request.sys_id = (uint)targetData.selectSystem;
        byte[] msg = Serialize.GetProtocolBuffer<c2s_set_target_system_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.ID.id_c2s_set_target_system_request, msg, Set_Target_System_Response);
    }

    public void Set_Target_System_Response(byte[] msg)
    {
        s2c_set_target_system_response response = Serialize.Gamelogic_Deserialize<s2c_set_target_system_response>(msg);
        if (response.error_id == 0)
        {
            TargetSystemData appenddata = new TargetSystemData();
            // The event carries the id and type the server returned, not the values that were
            // requested.
            appenddata.systemId = response.sys_id;
            appenddata.type = response.type;
            // When policy data is loaded the target is updated in place; the event below is raised
            // either way.
            if (systemData != null)
            {
                systemData.target_system = response.sys_id;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<TargetSystemData>(EventConst.Set_Systeo_Success, appenddata));
            if (systemData != null)
            {
                // A culture progress bar for the new target is added to the main castle.
                BaseBar b = new CultureBar(systemData.target_system, DataMgr.CCastleGuid);
                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventConst.Time_Bar_Add_New, b));
            }
            else
            {
                Log.ETag("progressbar", "systemData is null");
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }


    public void Reform_System_Request(TargetSystemData reformData)
    {
        c2s_reform_system_request request = new c2s_reform_system_request();
        request.type = reformData.type;
        request.sys_id = (uint)reformData.selectSystem;
        byte[] msg = Serialize.GetProtocolBuffer<c2s_reform_system_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.ID.id_c2s_reform_system_request, msg, Reform_System_Response);
    }

    public void Reform_System_Response(byte[] msg)
    {
        s2c_reform_system_response response = Serialize.Gamelogic_Deserialize<s2c_reform_system_response>(msg);
        if (response.error_id == 0)
        {
            // The event payload carries the reform type and the remaining reform time the server
            // returned.
            TargetSystemData reformData = new TargetSystemData();
            reformData.type = response.type;
            reformData.reformLeftTime = response.left_time;
            // Without loaded data nothing else happens: no event is raised, no page closes and the
            // timer is not restarted.
            if (systemData == null)
            {
                return;
            }
            int findIndex = -1;
            switch (response.type)
            {
                // An interior reform resets the interior countdown and merges system_list into
                // interiorDatas, which must already exist from an info reply.
                case SystemType.system_type_interior:
                    systemData.reformInterior = response.left_time;
                    for (int i = 0; i < response.system_list.Count; i++)
                    {
                        findIndex = systemData.interiorDatas.FindIndex(x => x.system_id == response.system_list[i].sys_id);
                        if (findIndex == -1)
                        {
                            SystemData data = new SystemData();
                            data.system_id = (int)response.system_list[i].sys_id;
                            data.system_state = response.system_list[i].sys_state;
                            data.system_active = response.system_list[i].sys_active;
                            systemData.interiorDatas.Add(data);
                        }
                        else
                        {
                            // A known entry is read, changed and stored back at the same index.
                            // For interior it is marked active 2 and takes the server's state.
                            SystemData data = systemData.interiorDatas[findIndex];
                            data.system_active = 2;
                            data.system_state = response.system_list[i].sys_state;
                            systemData.interiorDatas[findIndex] = data;
                        }
                    }
                    break;
                case SystemType.system_type_military:
                    // A military reform does the same merge, but a known entry only takes the
                    // server's active value and keeps its state.
                    systemData.reformMilitary = response.left_time;
                    for (int i = 0; i < response.system_list.Count; i++)
                    {
                        findIndex = systemData.militaryDatas.FindIndex(x => x.system_id == response.system_list[i].sys_id);
                        if (findIndex == -1)
                        {
                            SystemData data = new SystemData();
                            data.system_id = (int)response.system_list[i].sys_id;
                            data.system_state = response.system_list[i].sys_state;
                            data.system_active = response.system_list[i].sys_active;
                            systemData.militaryDatas.Add(data);
                        }
                        else
                        {
                            SystemData data = systemData.militaryDatas[findIndex];
                            data.system_active = response.system_list[i].sys_active;
                            systemData.militaryDatas[findIndex] = data;
                        }
                    }
                    break;
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<TargetSystemData>(EventConst.Reform_System_Success, reformData));
            UIMgr.Instance.Close(EUIPage.UI_System_Reform);
            UIMgr.Instance.Close(EUIPage.UI_System_Country);
            UIMgr.Instance.AddMainUINotify(I18N.T("policies_tips_3"));
            // Restarts the countdown with the new remaining times.
            UpdateInterior();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
        }
    }

    public void Develop_System_Request(TargetSystemData developData)
    {
        c2s_develop_system_request request = new c2s_develop_system_request();
        request.type = developData.type;
        request.city_id = (uint)developData.cityId;
        // Unlike the other two requests, development also names a city.
        request.sys_id = (uint)developData.selectSystem;
        byte[] msg = Serialize.GetProtocolBuffer<c2s_develop_system_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.ID.id_c2s_develop_system_request, msg, Develop_System_Response);
    }

    void Develop_System_Response(byte[] msg)
    {

        s2c_develop_system_response response = Serialize.Gamelogic_Deserialize<s2c_develop_system_response>(msg);
        if (response.error_id == 0)
        {
            TargetSystemData developData = new TargetSystemData();
            developData.cityId = (int)response.city_id;
            developData.type = response.type;
            developData.systemId = (int)response.sys_id;
            developData.selectSystem = (int)response.sys_id;

            // systemData is read here with no null check, so an info reply must have arrived
            // first. The id also goes into the flat systemDatas list.
            systemData.systemDatas.Add((int)response.sys_id);

            //把研究的政策插入对应的政策列表
            Dictionary<string, string> system = ConfigMgr.Instance.getLine((int)response.sys_id, ConfigKeyWords.FILE_POLICIES);
            SystemData data = new SystemData();
            data.system_pos = int.Parse(system[ConfigKeyWords.KCM_TYPE2]);
            data.system_id = (int)response.sys_id;
            data.system_level = int.Parse(system[ConfigKeyWords.KCM_LEVEL]);
            // A newly developed policy starts in state 1.
            data.system_state = 1;
            // The entry goes into the list for the returned type, creating that list if the info
            // reply left it null. Any other type adds the entry to no list.
            switch (response.type)
            {
                case SystemType.system_type_freedom:  //自由
                    if (systemData.freedomDatas == null)
                    {
                        systemData.freedomDatas = new List<SystemData>();
                    }
                    systemData.freedomDatas.Add(data);
                    break;
                case SystemType.system_type_reason:  //理性
                    if (systemData.ressonDatas == null)
                        systemData.ressonDatas = new List<SystemData>();
                    systemData.ressonDatas.Add(data);
                    break; 
                case SystemType.system_type_honour:  //荣耀
                    if (systemData.honourDatas == null)
                        systemData.honourDatas = new List<SystemData>();
                    systemData.honourDatas.Add(data);
                    break;
                case SystemType.system_type_interior:  //内政
                    if (systemData.interiorDatas == null)
                        systemData.interiorDatas = new List<SystemData>();
                    systemData.interiorDatas.Add(data);
                    break;
                case SystemType.system_type_military:  //军事
                    if (systemData.militaryDatas == null)
                        systemData.militaryDatas = new List<SystemData>();
                    systemData.militaryDatas.Add(data);
                    break;
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<TargetSystemData>(EventConst.Develop_System_Success, developData));
            UIMgr.Instance.Close(EUIPage.UI_System_Pop);
            // Target mode ends here, so a later open of the tree page must raise it again.
            IsTarget = false;
            // The notice names the policy through the translated key_1 column of its config row.
            UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("policies_tips_2"), I18N.T(ConfigMgr.Instance.getValue((int)response.sys_id, "key_1", ConfigKeyWords.FILE_POLICIES))));
        }
        else
        {
            // Three error ids become short notices; any other code shows the generic server error
            // dialog.
            switch ((proto.new_message.error_id)response.error_id)
            {
                case error_id.error_id_policies_pre_error:
                    UIMgr.Instance.AddMainUINotify(I18N.T("policies_tips_6"));
                    break;
                case error_id.error_id_policies_school_level_no_enough:
                    UIMgr.Instance.AddMainUINotify(I18N.T("policies_tips_5"));
                    break;
                case error_id.error_id_policies_culture_no_enough:
                    UIMgr.Instance.AddMainUINotify(I18N.T("policies_tips_4"));
                    break;
                default:
                    UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
                    break;
            }
        }
    }
    #endregion

    #region Receive


    public void System_Info_Request(OpenSystemType type)
    {
        // Returns quietly until both the policy data and its interior list exist.
        if (systemData == null || systemData.interiorDatas == null)
            return;
        // Town hall data is refreshed before either page opens.
        TownHallMgr.Instance.GetAndRechangeData();
        TownHallMgr.Instance.GetAadRechangeSecond_CultureInfo();
        // Only System and Research open a page; any other type does nothing beyond the refresh.
        switch (type)
        {
            case OpenSystemType.System:  //政策
                UIMgr.Instance.OpenWithObj(EUIPage.UI_System_School, systemData);
                break;

            case OpenSystemType.Research:  //研究
                UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Research, systemData);
                break;

        }
    }
    /// <summary>
    /// 请求政策数据
    /// </summary>
    public void System_Info_Request()
    {
        if (systemData == null)
            return;
        // The config type column of the target system decides the branch, and any value other than
        // "1", "2" or "3" leaves systemType as it was.
        string parent = ConfigMgr.Instance.getValue(systemData.target_system, "type", ConfigKeyWords.FILE_POLICIES);
        switch (parent)
        {
            case "1":
                Instance.systemType = SystemType.system_type_freedom;
                break;
            case "2":
                Instance.systemType = SystemType.system_type_reason;
                break;
            case "3":
                Instance.systemType = SystemType.system_type_honour;
                break;
        }
        IsTarget = true;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Tree, systemData);
    }

    public void OpenSystemCountryAndStudy()
    {
        IsTarget = true;
        OpenSystemCountry();
    }

	/// <summary>
	/// 打开政体界面
	/// </summary>
	public void OpenSystemCountry()
	{
		// Collects every interior and military policy in config, using the player's known state
		// where an entry exists.
		List<SystemData> interior = new List<SystemData>();
		interior.AddRange(GetSystemData(SystemType.system_type_interior));
		interior.AddRange(GetSystemData(SystemType.system_type_military));
		interior.Sort(delegate(SystemData a, SystemData b) { return a.system_state >= b.system_state ? 1 : -1; });
		List<SystemData> unLockSystemData = new List<SystemData>();
		// The result is the state-0 entries in id order followed by the state-1 entries in id
		// order; entries in any other state are left out. For example, ids 5 (state 1), 3 (state
		// 0), 4 (state 0) and 2 (state 2) give 3, 4, 5.
		List<SystemData> interior1 = interior.FindAll(x => x.system_state == 0);
		interior1.Sort(delegate(SystemData a, SystemData b) { return a.system_id >= b.system_id ? 1 : -1; });
		List<SystemData> interior2 = interior.FindAll(x => x.system_state == 1);
		interior2.Sort(delegate(SystemData a, SystemData b) { return a.system_id >= b.system_id ? 1 : -1; });
		unLockSystemData.AddRange(interior1);
		unLockSystemData.AddRange(interior2);
		openSystemType = OpenSystemType.Research;
		UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Country, unLockSystemData);
	}

    public void Snyc_System_Info_Request(OpenSystemType type)
    {
        c2s_system_info_request request = new c2s_system_info_request();
        // A town hall attribute request goes out alongside the info request.
        TownHallMgr.Instance.Send_GetAttr_Request();
        // The open type comes back in the reply, where the value 1 asks for the culture bar to be
        // set up.
        request.open_type = (int)type;
        byte[] msg = Serialize.GetProtocolBuffer<c2s_system_info_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.ID.id_c2s_system_info_request, msg, System_Info_Response);
    }

    public void System_Info_Response(byte[] msg)
    {

        s2c_system_info_response response = Serialize.Gamelogic_Deserialize<s2c_system_info_response>(msg);
        // This is a fresh object, so any list the server omits stays null afterwards.
        systemData = new SystemInfoData();
        systemData.target_system = response.target_system;
        systemData.reformInterior = response.interior_reform;
        systemData.reformMilitary = response.military_reform;
        systemData.systemDatas = new List<int>();

        // Freedom, reason and honour entries copy position, id and level, and their state and
        // active values stay at their defaults.
        if (response.freedom_list != null)
        {
            systemData.freedomDatas = new List<SystemData>();
            for (int i = 0; i < response.freedom_list.Count; i++)
            {
                RuleSystem temp = response.freedom_list[i];
                SystemData data = new SystemData();
                data.system_pos = temp.sys_pos;
                data.system_id = temp.sys_id;
                data.system_level = temp.sys_level;
                // Adds every config policy that shares this one's type2 and has a level up to its
                // own. Ids can therefore appear more than once when several policies share a
                // type2.
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine(data.system_id, ConfigKeyWords.FILE_POLICIES)));

                systemData.freedomDatas.Add(data);
            }
        }
        if (response.resson_list != null)
        {
            systemData.ressonDatas = new List<SystemData>();
            for (int i = 0; i < response.resson_list.Count; i++)
            {
                RuleSystem temp = response.resson_list[i];
                SystemData data = new SystemData();
                data.system_pos = temp.sys_pos;
                data.system_id = temp.sys_id;
                data.system_level = temp.sys_level;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine(data.system_id, ConfigKeyWords.FILE_POLICIES)));
                systemData.ressonDatas.Add(data);
            }
        }
        if (response.honour_list != null)
        {
            systemData.honourDatas = new List<SystemData>();
            for (int i = 0; i < response.honour_list.Count; i++)
            {
                RuleSystem temp = response.honour_list[i];
                SystemData data = new SystemData();
                data.system_pos = temp.sys_pos;
                data.system_id = temp.sys_id;
                data.system_level = temp.sys_level;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine(data.system_id, ConfigKeyWords.FILE_POLICIES)));
                systemData.honourDatas.Add(data);
            }
        }
        // Interior and military entries copy state, id and active instead, with no position or
        // level.
        if (response.interior_list != null)
        {
            systemData.interiorDatas = new List<SystemData>();
            for (int i = 0; i < response.interior_list.Count; i++)
            {
                CountrySystem temp = response.interior_list[i];
                SystemData data = new SystemData();
                data.system_state = temp.sys_state;
                data.system_id = (int)temp.sys_id;
                data.system_active = temp.sys_active;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine(data.system_id, ConfigKeyWords.FILE_POLICIES)));
                systemData.interiorDatas.Add(data);
            }
        }
        if (response.military_list != null)
        {
            systemData.militaryDatas = new List<SystemData>();
            for (int i = 0; i < response.military_list.Count; i++)
            {
                CountrySystem temp = response.military_list[i];
                SystemData data = new SystemData();
                data.system_state = temp.sys_state;
                data.system_id = (int)temp.sys_id;
                data.system_active = temp.sys_active;
                systemData.systemDatas.AddRange(FindSystemType(ConfigMgr.Instance.getLine(data.system_id, ConfigKeyWords.FILE_POLICIES)));
                systemData.militaryDatas.Add(data);
            }
        }
        UpdateInterior();
        // Whether the main castle already has a follow-system bar decides how the new bar is added
        // below.
        BaseBar bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Follow_System);
        List<CityBuildInfo> targeLevel = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_school);
        // The bar is set up only when the request asked for it, a target has been chosen and the
        // castle has at least one school.
        if (response.open_type == 1 && systemData.target_system > 0 && targeLevel.Count > 0)
        {
            BaseBar b = new CultureBar(systemData.target_system, DataMgr.CCastleGuid);
            // With no bar yet, the new one goes straight into the city time queue; otherwise the
            // add-bar event is raised.
            if (bar == null)
            {
                DataMgr.Instance.AddCityTimeQueue(b, true);
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventConst.Time_Bar_Add_New, b));
            }
        }
    }

    private void UpdateInterior()
    {
        // Removing the old timer first keeps two countdowns from decrementing the same fields.
        if (TimerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(TimerId);
        }
        // No timer is added when both times are already zero or less.
        if (systemData.reformInterior > 0 || systemData.reformMilitary > 0)
        {
            TimerId = TimerMgr.Instance.AddTimer(delegate()
            {
                // Each call lowers every positive time by one and returns true, and once both are
                // zero it returns false. For interior 2 and military 0, the first two calls bring
                // interior to 1 and then 0, both returning true, and the third call returns false.
                if (systemData.reformInterior <= 0 && systemData.reformMilitary <= 0)
                {
                    return false;
                }
                if (systemData.reformInterior > 0)
                {
                    systemData.reformInterior--;
                }
                if (systemData.reformMilitary > 0)
                {
                    systemData.reformMilitary--;
                }
                return true;
            }, 0f, 1f, 0f);
        }
    }

    /// <summary>
    /// The value -1 means that no timer has been added yet.
    /// </summary>
    private int TimerId = -1;

    /// <summary>
    /// Returns every config policy id that has the same type2 as the given row and a level not
    /// above that row's level, in config key order.
    /// </summary>
    List<int> FindSystemType(Dictionary<string, string> system)
    {
        List<int> systems = new List<int>();
        List<int> systemInts = ConfigMgr.Instance.get_All_key(ConfigKeyWords.FILE_POLICIES);
        for (int i = 0, imax = systemInts.Count; i < imax; i++)
        {
            Dictionary<string, string> temp = ConfigMgr.Instance.getLine(systemInts[i], ConfigKeyWords.FILE_POLICIES);
            // type2 is compared as text and levels as integers; int.Parse throws on a level that
            // is not a number.
            if (temp["type2"].Equals(system["type2"]) && int.Parse(temp["level"]) <= int.Parse(system["level"]))
            {
                systems.Add(systemInts[i]);
            }
        }
        return systems;
    }

    public List<SystemData> GetSystemData(SystemType type)
    {
        // This stays null for types other than interior and military, so every config entry of
        // such a type is returned with defaults.
        List<SystemData> countSysData = null;
        switch (type)
        {
            case SystemType.system_type_interior:  //内政
                countSysData = systemData.interiorDatas;
                break;
            case SystemType.system_type_military:  //军事  	
                countSysData = systemData.militaryDatas;
                break;
        }

        List<SystemData> allSystem = new List<SystemData>();
        List<int> systemInts = ConfigMgr.Instance.get_All_key(ConfigKeyWords.FILE_POLICIES);
        for (int i = 0, imax = systemInts.Count; i < imax; i++)
        {
            Dictionary<string, string> targetSys = ConfigMgr.Instance.getLine(systemInts[i], ConfigKeyWords.FILE_POLICIES);
            // The config type column is compared with the enum's integer value, so the two
            // numberings must match.
            if (int.Parse(targetSys["type"]) == (int)type)
            {
                SystemData tempData = new SystemData();
                if (countSysData != null)
                {
                    // Find returns a default SystemData with id 0 when the player has no entry for
                    // this id.
                    tempData = countSysData.Find(x => x.system_id == systemInts[i]);
                }
                // A missing entry is filled with the config id and zero active and state values,
                // so every config policy of the type appears exactly once.
                if (tempData.system_id <= 0)
                {
                    tempData.system_id = systemInts[i];
                    tempData.system_active = 0;
                    tempData.system_state = 0;
                }
                allSystem.Add(tempData);
            }
        }
        return allSystem;
    }
    #endregion
}
/// <summary>
/// Policy data as loaded by System_Info_Response and then patched by the reply handlers of
/// SystemDataMgr.
/// </summary>
public class SystemInfoData
{
    /// <summary>
    /// A value above zero counts as a chosen target when the culture bar is set up.
    /// </summary>
    public int target_system;
    public List<SystemData> freedomDatas;
    public List<SystemData> ressonDatas;
    public List<SystemData> honourDatas;
    public List<SystemData> interiorDatas;
    public List<SystemData> militaryDatas;
    /// <summary>
    /// A flat id list, filled from config for each known policy and extended by each successful
    /// develop reply.
    /// </summary>
    public List<int> systemDatas;
    /// <summary>
    /// Remaining reform times, lowered by one on each call of the UpdateInterior timer until they
    /// reach zero.
    /// </summary>
    public int reformInterior;
    public int reformMilitary;

}
