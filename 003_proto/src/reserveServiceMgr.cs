/*
 * Singleton MonoBehaviour that holds reserve troops and call-up state and exchanges the related
 * protobuf messages with the game server. A reserve query response refreshes ReserveService_list
 * and its total, the per-castle call-up limits and the in-progress groups, then chains into the
 * all-city army/trap query, whose response totals troops per castle and raises an army-info event.
 * The Ex methods form the same chain with their own callbacks. A successful call-up updates the
 * recruit timer bar, the castle data and the reserve list. Keys in IsCalluping_State_Group are
 * added only by the no-argument SetCallupingState.
 */
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using UnityEngine;

//属性：征召管理
public class reserveServiceMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; Instance returns null before then.
    /// </summary>
    private static reserveServiceMgr Inst;
    /// <summary>
    /// Mirrors the last reserve list from the server, and ReserveServiceAllNum is kept as the sum
    /// of its all_count values.
    /// </summary>
    public List<army_num_info> ReserveService_list = new List<army_num_info>();
    public int ReserveServiceAllNum;
    public Dictionary<string, Dictionary<string, string>> ArmTable;
    public static reserveServiceMgr Instance
    {
        get { return Inst; }
    }
    public uint total_time = 0;//未完成征召总时间
    public uint left_time = 0;//剩余时间	
    public bool IsTraingComeIn = false; // 行营征召 设置这个状态，征召完成后打开ui

    /// <summary>
    /// Keyed by castle GUID; the value is true while a call-up is known to be running in that
    /// castle.
    /// </summary>
    public Dictionary<int, bool> IsCalluping_State_Group = new Dictionary<int, bool>();
    public void SetCallupingState(int CityID, bool IsCallUp)
    {

        // Unknown city IDs are ignored rather than added, so the reset overload must have filled
        // the map first.
        if (IsCalluping_State_Group.ContainsKey(CityID))
        {
            IsCalluping_State_Group[CityID] = IsCallUp;
        }
    }
    public void SetCallupingState()
    {
        // Rebuilds the map from DataMgr's castles with every entry false; a repeated GUID in
        // CastlesInfo would make Add throw.
        IsCalluping_State_Group.Clear();
        foreach (UserCastleInfo item in DataMgr.Instance.CastlesInfo)
        {
            IsCalluping_State_Group.Add(item.GUID, false);
        }
    }

    void Awake()
    {
        Inst = this;
        // Subscribed here and removed in OnDestroy, so the static event stops calling this
        // instance once it is destroyed.
        EventSysteam.UpdataRsUI += UpdataRsUIFunc;
    }
    public void OnDestroy()
    {
        EventSysteam.UpdataRsUI -= UpdataRsUIFunc;
    }
    /// <summary>
    /// Reopens the reserve page by closing and then opening it, resets every call-up flag, and
    /// re-queries reserve data so the response sets the flags again.
    /// </summary>
    void UpdataRsUIFunc()
    {
        UIMgr.Instance.Close(EUIPage.UI_ReserveService);
        Log.E("通过方式2打开UI_ReserveService！！！！！！！！！！！！！");
        UIMgr.Instance.Open(EUIPage.UI_ReserveService);
        SetCallupingState();
        s2c_get_ReserveService_request();
    }
    public void ResSerInst()
    {
        // Must run before GetArmyIconRes or GetArmyTypeName, because both read ArmTable directly.
        ArmTable = ConfigMgr.Instance.getTable("fight_arms");
    }
    public string GetArmyIconRes(int ArmyID)
    {
        string ICON_RES = string.Empty;
        // Rows are keyed by the army ID as a string; an unknown ID returns an empty string.
        if (ArmTable.ContainsKey(ArmyID.ToString()))
        {
            ICON_RES = ArmTable[ArmyID.ToString()]["icon"];
            return ICON_RES;
        }
        else
            return ICON_RES;
    }

    public string GetArmyTypeName(int ArmyID)
    {
        string Type_Name = string.Empty;
        // A known ID returns the localized key_name, and an unknown ID returns an empty string
        // that is not passed through I18N.
        if (ArmTable.ContainsKey(ArmyID.ToString()))
        {
            Type_Name = ArmTable[ArmyID.ToString()]["key_name"];
            return I18N.T(Type_Name);
        }
        else
            return Type_Name;
    }

    public void c2s_get_AllCity_army_trap_data_request()
    {
        byte[] bt_data = null;
        c2s_get_AllCity_army_trap_data_request msg = new c2s_get_AllCity_army_trap_data_request();
        msg.user_id = (uint)DataMgr.Instance.UserData.UserId;
        bt_data = Serialize.GetProtocolBuffer<c2s_get_AllCity_army_trap_data_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(Msg_ID.ID_c2s_get_AllCity_army_trap_data_request, bt_data, s2c_get_AllCity_army_trap_data_response);
    }
    /// <summary>
    /// Differs from the method above only in casting the user id to ulong and in routing the reply
    /// to the Ex response.
    /// </summary>
    public void c2s_get_AllCity_army_trap_data_requestEx() {
        byte[] bt_data = null;
        c2s_get_AllCity_army_trap_data_request msg = new c2s_get_AllCity_army_trap_data_request();
        msg.user_id = (ulong)DataMgr.Instance.UserData.UserId;
        bt_data = Serialize.GetProtocolBuffer<c2s_get_AllCity_army_trap_data_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(Msg_ID.ID_c2s_get_AllCity_army_trap_data_request, bt_data, s2c_get_AllCity_army_trap_data_responseEx);
    }

    /// <summary>
    /// For each city found locally, stores the raw entry and its sums; cities not found are
    /// skipped. Summed army all_count gives the castle army count, hurt_count gives the wounded
    /// total and normal_count the in-city total, and summed trap all_count gives the traps. For
    /// example, army groups with all_count 100 and 50 and normal_count 80 and 50 give 150 troops,
    /// 130 of them in the city.
    /// </summary>
    private void ProcessAllCity_army_trap_data(s2c_get_AllCity_army_trap_data_response resp) {
        foreach (AllCity_army_Info item in resp.army_list)
        {
            UserCastleInfo m_CastleInfo = DataMgr.Instance.GetCastleInfoByGuid(item.city_id);
            if (m_CastleInfo != null)
            {
                m_CastleInfo.ReserveServiceData.CastleArmyInfoDic = item;
                int m_num = 0; int m_trap_num = 0; int city_in_army_num = 0;
                int hurt_num = 0;
                foreach (army_num_info item1 in item.army_InfoGroup)
                {
                    m_num += item1.all_count;
                    hurt_num += item1.hurt_count;
                    city_in_army_num += item1.normal_count;
                }
                foreach (army_num_info item2 in item.trap_InfoGroup)
                {
                    m_trap_num += item2.all_count;
                }
                m_CastleInfo.ReserveServiceData.CastleArmyCount = m_num;
                m_CastleInfo.ReserveServiceData.AllCity_Trap_CountByCityID = m_trap_num;
                m_CastleInfo.ReserveServiceData.AllCity_hurt_count_CountByCityID = hurt_num;
                m_CastleInfo.ReserveServiceData.AllCity_army_InCity = city_in_army_num;
            }
        }
    }



    public void s2c_get_AllCity_army_trap_data_response(byte[] msg)
    {
        s2c_get_AllCity_army_trap_data_response resp = Serialize.Gamelogic_Deserialize<s2c_get_AllCity_army_trap_data_response>(msg);
        ProcessAllCity_army_trap_data(resp);
        // The army-info event fires only when the list is non-empty and armygather exists; it
        // carries create_army when training has completed, and none otherwise.
        if (resp.army_list.Count > 0 && armygather.Instance != null)
        {
            if (armygather.Instance.TrainIngIscomplete) EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_create_army);
            else EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_none);
        }

    }

    public void s2c_get_AllCity_army_trap_data_responseEx(byte[] msg) {
        s2c_get_AllCity_army_trap_data_response resp = Serialize.Gamelogic_Deserialize<s2c_get_AllCity_army_trap_data_response>(msg);
        ProcessAllCity_army_trap_data(resp);
        if (resp.army_list.Count> 0)
        {
            // Unlike the non-Ex response, a non-empty list still raises the event, with type none,
            // when armygather does not exist.
            if (armygather.Instance != null && armygather.Instance.TrainIngIscomplete)
                EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_create_army);
            else EventSysteam.RaiseArmyInfo_Response(internal_operate_type.internal_operate_type_none);
        }
    }

    //data_response:查询预备役数据
    public void s2c_get_ReserveService_request()
    {
        byte[] bt_data = null;
        c2s_get_ReserveService_request msg = new c2s_get_ReserveService_request();
        msg.user_id = (uint)DataMgr.Instance.UserData.UserId;
        bt_data = Serialize.GetProtocolBuffer<c2s_get_ReserveService_request>(msg);
        // The reply ends by requesting all-city army data, so one call refreshes both the reserve
        // data and the army totals.
        NetMgr.Instance.SendMessageToGameSvr(Msg_ID.ID_c2s_get_ReserveService_request, bt_data, c2s_get_ReserveService_response);
    }
    public void s2c_get_ReserveService_requestEx() {
        byte[] bt_data = null;
        c2s_get_ReserveService_request msg = new c2s_get_ReserveService_request();
        msg.user_id = (uint)DataMgr.Instance.UserData.UserId;
        bt_data = Serialize.GetProtocolBuffer<c2s_get_ReserveService_request>(msg);
        NetMgr.Instance.SendMessageToGameSvr(Msg_ID.ID_c2s_get_ReserveService_request, bt_data, c2s_get_ReserveService_responseEx);
    }
    //data_response:请求预备役数据响应
    void c2s_get_ReserveService_response(byte[] msg)
    {
        s2c_get_ReserveService_response resp = Serialize.Gamelogic_Deserialize<s2c_get_ReserveService_response>(msg);
       
        // Replaces the reserve list rather than merging into it, and recomputes the total from
        // zero.
        ReserveService_list.Clear();
        ReserveService_list.AddRange(resp.reserveservice_list);
        ReserveServiceAllNum = 0;
        foreach (army_num_info item in ReserveService_list)
        {
            ReserveServiceAllNum += item.all_count;
        }
        foreach (rsincity_callupmaxvalue item in resp.callupmaxvalue_group)
        {
            UserCastleInfo m_CastleInfo = DataMgr.Instance.GetCastleInfoByGuid(item.city_id);
            if (m_CastleInfo != null)
            {
                m_CastleInfo.ReserveServiceData.UpdateMaxValueByCity(item.maxvalue);
            }
        }
        foreach (AllCity_army_Info item in resp.calluping_group)
        {
            UserCastleInfo m_CastleInfo = DataMgr.Instance.GetCastleInfoByGuid(item.city_id);
            if (m_CastleInfo != null)
            {
                m_CastleInfo.ReserveServiceData.CallUpIngGroup.Clear();
                m_CastleInfo.ReserveServiceData.CallUpIngGroup.AddRange(item.army_InfoGroup);
            }
            // The flag is set even when the castle is not found locally, and it only changes
            // anything if the city is already a key in the map.
            SetCallupingState(item.city_id, true);  
        }
        // Chained last, so the army/trap refresh starts after the reserve data has been stored.
        c2s_get_AllCity_army_trap_data_request();
    }

    void c2s_get_ReserveService_responseEx(byte[] msg)
    {
        // Same processing as the non-Ex response; only the chained request differs, going to the
        // Ex army/trap callback.
        s2c_get_ReserveService_response resp = Serialize.Gamelogic_Deserialize<s2c_get_ReserveService_response>(msg);

        ReserveService_list.Clear();
        ReserveService_list.AddRange(resp.reserveservice_list);
        ReserveServiceAllNum = 0;
        foreach (army_num_info item in ReserveService_list)
        {
            ReserveServiceAllNum += item.all_count;
        }
        foreach (rsincity_callupmaxvalue item in resp.callupmaxvalue_group)
        {
            UserCastleInfo m_CastleInfo = DataMgr.Instance.GetCastleInfoByGuid(item.city_id);
            if (m_CastleInfo != null)
            {
                m_CastleInfo.ReserveServiceData.UpdateMaxValueByCity(item.maxvalue);
            }
        }
        foreach (AllCity_army_Info item in resp.calluping_group)
        {
            UserCastleInfo m_CastleInfo = DataMgr.Instance.GetCastleInfoByGuid(item.city_id);
            if (m_CastleInfo != null)
            {
                m_CastleInfo.ReserveServiceData.CallUpIngGroup.Clear();
                m_CastleInfo.ReserveServiceData.CallUpIngGroup.AddRange(item.army_InfoGroup);
            }
            SetCallupingState(item.city_id, true);
        }
        c2s_get_AllCity_army_trap_data_requestEx();
    }

    //data_response:向预备役召集兵 
    public void s2c_callup_request(int cityId, List<army_num_info> rList)
    {
        c2s_callup_request req = new c2s_callup_request();
        req.city_id = cityId;
        // The troops to call up are added to the request, and the reply is handled by
        // c2s_callup_response.
        req.reserveservice_list.AddRange(rList);
        byte[] bt_data = Serialize.GetProtocolBuffer<c2s_callup_request>(req);
        LogUtil.Debug("s2c_callup_request cityid {0}", cityId);
        NetMgr.Instance.SendMessageToGameSvr(Msg_ID.ID_c2s_callup_request, bt_data, c2s_callup_response);
    }
    //data_response:预备役召集响应	
    void c2s_callup_response(byte[] msg)
    {
        s2c_callup_response resp = Serialize.Gamelogic_Deserialize<s2c_callup_response>(msg);
        // On any error the server error dialog is shown and no local state changes.
        if (resp.error_id == (uint)error_id.error_id_noerror)
        {
            Log.I("reserveServiceMgr", "请求征召返回，cityid:{0}",resp.city_id);
            this.total_time = resp.total_time;
            this.left_time = resp.left_time;
            // If the city has no recruit bar, one is created with total_time and added to the city
            // time queue; otherwise only its draft count is updated and a reload event is
            // dispatched. DraftCount is the sum of all_count over the in-progress groups, so
            // groups of 30 and 20 give 50.
            BaseBar m_recruitbar = DataMgr.Instance.GetCityTimeBarInfo(resp.city_id,TimeQueueType.Recruit_Army,0);
            if (m_recruitbar == null)
            {
                m_recruitbar = new RecruitArmyBar(resp.city_id, (int)resp.total_time, 0);
                m_recruitbar.DraftCount = resp.calluping_group.Sum(item => item.all_count);
                DataMgr.Instance.AddCityTimeQueue(m_recruitbar, true);
            }
            else
            {
                m_recruitbar.DraftCount = resp.calluping_group.Sum(item => item.all_count);
                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(CEvent.LoadRecruitQueueBar, m_recruitbar));
            }
            UserCastleInfo m_CastleInfo = DataMgr.Instance.GetCastleInfoByGuid(resp.city_id);
            if (m_CastleInfo != null)
            {
                m_CastleInfo.ReserveServiceData.CallUpIngGroup.Clear();
                m_CastleInfo.ReserveServiceData.CallUpIngGroup.AddRange(resp.calluping_group);
                
            }
            // test log
            foreach (army_num_info item in resp.calluping_group)
            {
                Log.I("reserveServiceMgr","正在征召的数据"+item.config_id+"  num="+item.all_count);
            }
            
            ReserveService_list.Clear();
            ReserveService_list.AddRange(resp.reserveservice_list);
            ReserveServiceAllNum = 0;
            foreach (army_num_info item in ReserveService_list)
            {
                ReserveServiceAllNum += item.all_count;
            }
            // test log
            foreach (army_num_info item in resp.reserveservice_list)
            {
                Log.I("reserveServiceMgr","当前预备役数据"+item.config_id+"  num="+item.all_count);
            }
            // The city is marked as calling up before the call-up event is raised, so listeners
            // see the updated lists and flag.
            SetCallupingState(resp.city_id, true);
            EventSysteam.Raise_callup_response();
            return;
        }
        UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);

    }

}
