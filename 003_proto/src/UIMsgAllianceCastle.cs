/*
 * Sends the alliance requests (castle, attributes, level, buildings, technology, donations,
 * rankings, logs, marches and diplomacy) and handles the matching replies. Each request builds a
 * protobuf message, serializes it with Serialize.GetProtocolBuffer and sends it through NetMgr
 * under its MSGID. Most requests also register a callback that deserializes the reply, checks
 * error_code, and on zero updates DataMgr, dispatches an EventMgr event or opens a UI page, or
 * shows the server error dialog otherwise. Callbacks get only bytes, so the private fields carry
 * request context to the reply, and a newer request of the same kind overwrites it. The technology
 * base-info reply fills the target and system tech ids that RespAllianceTechnology later reads.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// One instance holds the request context fields and the technology list, so replies depend on
/// which request of this instance ran last.
/// </summary>
public class UIMsgAllianceCastle
{
    /// <summary>
    /// Key passed to Add_Castle_Info by both castle replies. Only Get_League_Castle_Request writes
    /// it.
    /// </summary>
    int _mLeagueId;
    /// <summary>
    /// Donation resource type from League_Donate_Info_Request. League_Donate_Info_Response copies
    /// the price and tax fields only when this is 0.
    /// </summary>
    int _mType;
    /// <summary>
    /// Page opened by the donate-info or ranking reply, then reset to 0. Both requests write it, so
    /// whichever request was sent last decides the page.
    /// </summary>
    int _pageid;
    /// <summary>
    /// Reply selector shared by the self-rank, friend list, enemy list and fight list requests.
    /// Self rank maps 0, 1 and 2 to different events; the list replies open a page on 0 and
    /// dispatch an event otherwise.
    /// </summary>
    int _eventid;
    /// <summary>
    /// Rebuilt by RespAllianceTechnology, which clears and refills the same instance once it exists
    /// and passes it in an event. A listener that keeps the reference will see it cleared and
    /// refilled on the next reply.
    /// </summary>
    public List<AllianceTechnologyItemInfo> AllianceTechnologyItems;
    public UIMsgAllianceCastle() { }

    #region 联盟城
    /// <summary>
    /// 要求联盟城信息
    /// </summary>
    public void Get_League_Castle_Request(int leagueId)
    {
        // Saved for the reply, which receives only the message bytes and must know which league
        // the castle data belongs to.
        _mLeagueId = leagueId;
        // The int is cast unchecked to uint, so a negative id wraps; for example, -1 is sent as
        // 4294967295.
        c2s_league_get_castle_request _mMessage = new c2s_league_get_castle_request
        {
            league_id = (uint)leagueId
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(_mMessage);
        // No callback and no OpenReqBlock. The reply is handled only if
        // Get_League_Castle_Response_Nty is invoked by other dispatch, and it has no request block
        // to close.
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_GET_CASTLE_REQUEST, protomessage, null);
    }

    /// <summary>
    /// 返回联盟城信息
    /// </summary>
    /// <param name="msg"></param>
    public void Get_League_Castle_Response_Nty(byte[] msg)
    {
        s2c_league_get_castle_response response = Serialize.Gamelogic_Deserialize<s2c_league_get_castle_response>(msg);

        // Zero means success. Any other code shows the server error dialog and leaves the castle
        // data unchanged.
        if (response.error_code == 0)
        {
            DataMgr.Instance.AlliaCasDataMgr.Add_Castle_Info(_mLeagueId, response.info);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 要求创建联盟城
    /// </summary>
    public void Creat_League_Castle_Request(int x, int y)
    {
        // Blocks input until Creat_League_Castle_Response runs CloseReqBlock.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_create_castle_request request = new c2s_league_create_castle_request
        {
            grid_x = x,
            grid_y = y
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        // The grid coordinates are passed as they are. The reply is bound to the private
        // Creat_League_Castle_Response.
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_CREATE_CASTLE_REQUEST, protomessage, Creat_League_Castle_Response);
    }

    /// <summary>
    /// 创建联盟城返回
    /// </summary>
    /// <param name="msg"></param>
    void Creat_League_Castle_Response(byte[] msg)
    {
        // Runs before the error check, so the block lifts on success and on failure.
        UIMgr.Instance.CloseReqBlock();
        s2c_league_create_castle_response response = Serialize.Gamelogic_Deserialize<s2c_league_create_castle_response>(msg);

        if (response.error_code == 0)
        {
            // Stores the new castle under _mLeagueId, the id saved by the last castle info
            // request.
            DataMgr.Instance.AlliaCasDataMgr.Add_Castle_Info(_mLeagueId, response.info);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 拆除联盟城
    /// </summary>
    public void League_Castle_Rebuild_Request()
    {
        UIMgr.Instance.OpenReqBlock();
        // The request has no fields; only the message id tells the server what to do.
        c2s_league_castle_rebuild_request request = new c2s_league_castle_rebuild_request { };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)MSGID.MSGID_C2S_LEAGUE_CASTLE_REBUILD_REQUEST, protomessage, League_Castle_Rebuild_Response);
    }

    /// <summary>
    /// 移动联盟城返回
    /// </summary>
    /// <param name="msg"></param>
    void League_Castle_Rebuild_Response(byte[] msg)
    {
        // Lifts the block opened by League_Castle_Rebuild_Request on either outcome.
        UIMgr.Instance.CloseReqBlock();
        s2c_league_castle_rebuild_reponse response = Serialize.Gamelogic_Deserialize<s2c_league_castle_rebuild_reponse>(msg);

        if (response.error_code == 0)
        {
            // On success the view moves to the kingdom and grid position the server returned,
            // built into a Vctor2 from pos_x and pos_y.
            UnityEngineExtends.Click_Btn_GotoTar(response.kingdom_id, new Vctor2(response.pos_x, response.pos_y), true);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    #endregion

    #region 联盟建设

    /// <summary>
    /// 获取联盟数值
    /// </summary>
    public void SendLeagueAttributeMsg(int leagueid, params LEAGUE_ATTR_TYPE[] aType)
    {
        // Turns the enum params into ints for Send_League_Attribute_Request. A call with no enum
        // values sends an empty attr list.
        List<int> att = new List<int>();
        for (int i = 0; i < aType.Length; i++)
        {
            att.Add((int)aType[i]);
        }
        Send_League_Attribute_Request(leagueid, att);
    }
    /// <summary>
    /// Callers that already hold int attribute ids can use this method without going through the
    /// enum overload.
    /// </summary>
    public void Send_League_Attribute_Request(int leagueid, List<int> att)
    {
        c2s_league_attr_request _mMessage = new c2s_league_attr_request
        {
            league_id = (uint)leagueid,
        };
        // The requested attribute ids are appended to the message's repeated attr field in the
        // order given.
        _mMessage.attr.AddRange(att);
        byte[] protomessage = Serialize.GetProtocolBuffer(_mMessage);
        // No request block is opened, so the reply does not call CloseReqBlock.
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_GET_ATTR_REQUEST, protomessage, Get_League_Attribute_Response_Nty);
    }
    public void Get_League_Attribute_Response_Nty(byte[] msg)
    {
        s2c_league_attr_response_ntf response = Serialize.Gamelogic_Deserialize<s2c_league_attr_response_ntf>(msg);
        // The reply is applied without an error_code check. It is keyed by the league id the
        // server returned, cast to int, not by the id sent.
        DataMgr.Instance.LeagueData.Update_Info((int)response.league_id, response.attr);
    }
    #region 联盟升级
    public void League_Upgrade_Request()
    {
        // Paired with CloseReqBlock at the top of League_Upgrade_Response.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_upgrade_request _mMessage = new c2s_league_upgrade_request { };
        byte[] protomessage = Serialize.GetProtocolBuffer(_mMessage);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_UPGRADE_REQUEST, protomessage, League_Upgrade_Response);
    }
    void League_Upgrade_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var _mResponse = Serialize.Gamelogic_Deserialize<s2c_league_upgrade_response>(msg);
        if (_mResponse.error_code == 0)
        {
            UserLeague data = DataMgr.Instance.LeagueData.UserLeagueInfo;
            // Passes the old level and the new level to UpdateProperty, so watchers can compare
            // them. The max level is stored directly after.
            data.UpdateProperty(UserLeagueAtt.LeagueLevel, data.LeagueLevel, _mResponse.cur_level);
            data.LeagueMaxLevel = _mResponse.max_level;
            // Sent only after both level fields are updated, so the help UI reads the new current
            // and max level.
            EventMgr.Instance.DispatchEvent(EEvent.League_Update_LevelHelp_UI, true);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, _mResponse.error_code);
        }
    }

    #endregion

    #region 联盟建筑

    public void League_Building_Upgrade_Request(int type)
    {
        // Paired with CloseReqBlock in League_Building_Upgrade_Response.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_build_upgrade_request _mMessage = new c2s_league_build_upgrade_request
        {
            type = (uint)type
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(_mMessage);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_UPGRADE_BUILD_REQUEST, protomessage, League_Building_Upgrade_Response);
    }
    void League_Building_Upgrade_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var _mResponse = Serialize.Gamelogic_Deserialize<s2c_league_build_upgrade_response>(msg);
        if (_mResponse.error_code == 0)
        {
            // The reply is applied only to building types already in Build_Dic. An unknown type is
            // logged and changes no UI or data.
            if (DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic.ContainsKey((int)_mResponse.league_build.type))
            {
                string tipM = I18N.T("union_building_tips_01");
                // Builds the notice from the localized template, the building name looked up by
                // type in the building table and localized, and the new level.
                string ms = string.Format(tipM, I18N.T(UnityEngine.FGetTableValue.Get_Union_Building_List((int)_mResponse.league_build.type, "name")), _mResponse.league_build.level);
                UIMgr.Instance.AddMainUINotify(ms);
                // Writes the new level into the local building map, keyed by type.
                DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[(int)_mResponse.league_build.type] = (int)_mResponse.league_build.level;
                // The UI child is found by the type number as text; for example, type 3 looks for
                // a child named "3" under AllianceLevel_Root.
                string TName = _mResponse.league_build.type.ToString();
                Transform des = UIMgr.Instance.AllianceLevel_Root.FindChild(TName);
                // If no UI node exists for this type, only the label update is skipped; the event
                // below is still sent.
                if (des != null)
                {
                    des.FindChild("lbl_Lv").GetComponent<UILabel>().text = _mResponse.league_build.level.ToString();
                }
                // Listeners get the raw league_build message from the reply.
                EventMgr.Instance.DispatchEvent(EEvent.Alliance_UpDate_Single_building, _mResponse.league_build);
            }
            else
            {
                Log.E("找不到id为{0}的联盟城市建筑", _mResponse.league_build.type);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, _mResponse.error_code);
        }
    }

    #endregion

    public void ReceiveUserLeagueInfo_notifys(byte[] msg)
    {

    }
    #region 联盟科技

    /// <summary>
    /// 科技升级
    /// </summary>
    public void Upgrade_League_Tech_Request(int leagueid, int id)
    {
        // Paired with CloseReqBlock in Upgrade_League_Tech_Response.
        UIMgr.Instance.OpenReqBlock();
        c2s_upgrade_league_tech_request _mMessage = new c2s_upgrade_league_tech_request
        {
            league_id = (uint)leagueid,
            tech_id = (uint)id
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(_mMessage);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_UPGRADE_LEAGUE_TECH_REQUEST,
            protomessage,
            Upgrade_League_Tech_Response);
    }

    /// <summary>
    /// 科技升级返回
    /// </summary>
    /// <param name="msg"></param>
    void Upgrade_League_Tech_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_upgrade_league_tech_response response = Serialize.Gamelogic_Deserialize<s2c_upgrade_league_tech_response>(msg);
        if (response.error_code == 0)
        {
            // The item is built from the whole reply, and listeners get it through
            // Alliance_On_Tech_Upgrade.
            AllianceTechnologyItemInfo itemInfo = AllianceTechnologyItemInfo.Create(response);
            EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_Tech_Upgrade, itemInfo);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 获取科技基本数据
    /// </summary>
    public void League_Technology_Base_Info_Request()
    {
        // The block is opened with no callback. It lifts only when
        // League_Technology_Base_Info_Response runs, since that method holds the matching
        // CloseReqBlock.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_technology_base_info_request request = new c2s_league_technology_base_info_request { };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_TECHNOLOGY_BASE_INFO_REQUEST,
            protomessage,
            null);
    }

    /// <summary>
    /// 获取科技基本数据返回
    /// </summary>
    /// <param name="msg"></param>
    public void League_Technology_Base_Info_Response(byte[] msg)
    {
        // The public reply handler; its CloseReqBlock ends the block opened by
        // League_Technology_Base_Info_Request.
        UIMgr.Instance.CloseReqBlock();
        s2c_league_technology_base_info_response response = Serialize.Gamelogic_Deserialize<s2c_league_technology_base_info_response>(msg);

        if (response.error_code == 0)
        {
            // refresh_time is copied as it is into the info sent to listeners.
            Alliance_Tech_Base_Info alltinfo = new Alliance_Tech_Base_Info { _refresh_time = response.refresh_time };
            // With no league_tech, _Targert_Tech stays unset and ID_Alliance_Tech keeps its
            // earlier value.
            if (response.league_tech != null)
            {
                AllianceTechnologyItemInfo targetItem = AllianceTechnologyItemInfo.Create(response.league_tech);
                targetItem.tech_set_type = AllianceTechType.Target;
                alltinfo._Targert_Tech = targetItem;
                // Saved so RespAllianceTechnology can tag this tech as Target in the full tech
                // list.
                DataMgr.Instance.AlliaCasDataMgr.ID_Alliance_Tech = response.league_tech.tech_id;
            }
            // All three system slots are cleared before refilling. If the reply has fewer system
            // techs, the leftover slots stay 0 and no stale ids remain.
            DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[0] = 0;
            DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[1] = 0;
            DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[2] = 0;
            // Holds the system techs in reply order. Slot i of ID_System_Tech gets the id of
            // sys_tech[i].
            alltinfo.lis_sys_tech = new List<AllianceTechnologyItemInfo>();
            for (int i = 0; i < response.sys_tech.Count; i++)
            {
                AllianceTechnologyItemInfo systemitem = AllianceTechnologyItemInfo.Create(response.sys_tech[i]);
                systemitem.tech_set_type = AllianceTechType.System;
                alltinfo.lis_sys_tech.Add(systemitem);
                DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[i] = response.sys_tech[i].tech_id;
                // When a system tech is also the target tech, its reward_item is copied onto the
                // target item. For example, league_tech id 12 and sys_tech[1] id 12 give the
                // target sys_tech[1].reward_item.
                if (response.league_tech != null && response.sys_tech[i].tech_id == response.league_tech.tech_id)
                {
                    alltinfo._Targert_Tech.reward_item = response.sys_tech[i].reward_item;
                }
            }
            // Sent only after the target item and system list are complete.
            EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_Tech_Data_RefreshAfterFresh, alltinfo);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 请求获取联盟科技
    /// </summary>
    public void ReqAllianceTechnology()
    {
        // Paired with CloseReqBlock in RespAllianceTechnology.
        UIMgr.Instance.OpenReqBlock();
        c2s_all_league_technology_request request = new c2s_all_league_technology_request();
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_ALL_LEAGUE_TECHNOLOGY_REQUEST,
            protomessage,
            RespAllianceTechnology);
    }
    void RespAllianceTechnology(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_all_league_technology_response response = Serialize.Gamelogic_Deserialize<s2c_all_league_technology_response>(msg);
        if (response.error_code == 0)
        {
            // The list is created on first use and cleared after that, so the field keeps the same
            // List instance.
            if (AllianceTechnologyItems == null)
            {
                AllianceTechnologyItems = new List<AllianceTechnologyItemInfo>();
            }
            else
            {
                AllianceTechnologyItems.Clear();
            }
            for (int i = 0; i < response.tech_list.Count; i++)
            {
                AllianceTechnologyItemInfo itemInfo = AllianceTechnologyItemInfo.Create(response.tech_list[i]);
                // The Target check runs first, so an id that is both the alliance tech and a
                // system tech is tagged Target. These ids come from the last base-info reply.
                if (itemInfo.id == DataMgr.Instance.AlliaCasDataMgr.ID_Alliance_Tech)
                {
                    itemInfo.tech_set_type = AllianceTechType.Target;
                }
                else if (itemInfo.id == DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[0]
                        || itemInfo.id == DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[1]
                        || itemInfo.id == DataMgr.Instance.AlliaCasDataMgr.ID_System_Tech[2])
                {
                    itemInfo.tech_set_type = AllianceTechType.System;
                }
                AllianceTechnologyItems.Add(itemInfo);
            }
            // The same event is sent twice: first with true, then with the filled list, so
            // listeners must handle both payload types.
            EventMgr.Instance.DispatchEvent(EEvent.Pop_Add_Alliance_Tech_Info_Windows, true);
            EventMgr.Instance.DispatchEvent(EEvent.Pop_Add_Alliance_Tech_Info_Windows, AllianceTechnologyItems);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }





    #endregion

    #endregion

    #region 联盟捐献
    #region 捐献基础
    public void League_Donate_Info_Request(int type, EUIPage page)
    {
        // Both values are saved for League_Donate_Info_Response, which opens _pageid and reads
        // _mType.
        _mType = type;
        _pageid = (int)page;
        UIMgr.Instance.OpenReqBlock();
        // The ids come from DataMgr: the user, the current castle GUID and the league id.
        c2s_league_donate_info_request request = new c2s_league_donate_info_request
        {
            role_id = (uint)DataMgr.Instance.UserData.UserId,
            city_id = (uint)DataMgr.CurCastleInfo.GUID,
            target_role_id = (uint)DataMgr.Instance.UserData.LeagueId,
            resource_type = (uint)type,//"捐赠资源类型，1 2 3 4对应木石铁粮"
        };
        // Paired with CloseReqBlock at the top of League_Donate_Info_Response.
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_DONATE_INFO_REQUEST, protomessage, League_Donate_Info_Response);
    }
    void League_Donate_Info_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var response = Serialize.Gamelogic_Deserialize<s2c_league_donate_info_response>(msg);
        if (response.error_code == 0)
        {
            // The march time, target kingdom, target grid and march type are filled for every
            // resource type.
            Alliance_Donate_Res_Info info = new Alliance_Donate_Res_Info
            {
                march_time = response.march_time,
                target_kingdom = response.target_kingdom,
                target_grid = new Vctor2(response.target_grid_x, response.target_grid_y),
                march_type = response.march_type,
            };
            // Only type 0 copies tax, resource max and prices. Other types open the page without
            // them.
            if (_mType == 0)
            {
                info.res_Tax = response.res_Tax;
                info.res_max = response.res_max;
                info.price_update_ltime = response.price_update_ltime;
				// Stores Unity's Time.time at receipt next to price_update_ltime, so the page has
				// a local time reference for the price update.
				info.gameRunTime = Time.time;
                // The price list has a fixed order: food, wood, stone, iron. Each pair is (cur,
                // fur). Readers index the list by this order.
                List<KeyValuePair<float, float>> price_info = new List<KeyValuePair<float, float>>();
                price_info.Add(new KeyValuePair<float, float>(response.price.food_cur, response.price.food_fur));
                price_info.Add(new KeyValuePair<float, float>(response.price.wood_cur, response.price.wood_fur));
                price_info.Add(new KeyValuePair<float, float>(response.price.stone_cur, response.price.stone_fur));
                price_info.Add(new KeyValuePair<float, float>(response.price.iron_cur, response.price.iron_fur));
                info.price_info = price_info;
            }
            // 打开联盟资源捐献页面
            UIMgr.Instance.OpenWithObj((EUIPage)_pageid, info);
            _pageid = 0;
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    #endregion
    #region 发送地图行军相关
    /// <summary>
    /// 目的地行军
    /// </summary>
    public void Send_Map_march_Request(marchinfo mInfo, int time, int targertid = 0)
    {
        // If the march time is over the limit, a tip is shown and nothing is sent. This happens
        // before OpenReqBlock, so no block is left open.
        if (March_Time_Compute.Judge_March_Limit(time) == false)
        {
            March_Time_Compute.Show_March_limit_Tips();
            return;
        }
        UIMgr.Instance.OpenReqBlock();
        // Copies the target, the type and both lists into a new marchinfo. The copied lists are
        // built before sending, so changes the caller makes to mInfo's lists afterwards do not
        // reach the reply. The list elements are still shared.
        marchinfo zulie = new marchinfo();
        zulie.Target = mInfo.Target;
        zulie.MType = mInfo.MType;
        zulie.Alist = new List<Army_Info>();
        zulie.Rlist = new List<Collect_Res>();
        if (mInfo.Alist != null)
            zulie.Alist.AddRange(mInfo.Alist);
        if (mInfo.Rlist != null)
            zulie.Rlist.AddRange(mInfo.Rlist);
        // The request itself uses mInfo's lists. The copy zulie goes only to Send_March_Response
        // as its arg.
        C2S.c2s_map_march_request<marchinfo>(DataMgr.CCastleGuid, mInfo.Target,
            mInfo.HeroID, targertid, ((proto.new_message.MarchType)mInfo.MType),
            string.Empty, mInfo.Alist, mInfo.Rlist, Send_March_Response, zulie);
    }
    /// <summary>
    /// 发送目的地行军返回
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="arg"></param>
    void Send_March_Response(byte[] msg, marchinfo arg)
    {
        // Lifts the block from Send_Map_march_Request on either outcome.
        UIMgr.Instance.CloseReqBlock();
        s2c_map_march_response response = Serialize.Gamelogic_Deserialize<s2c_map_march_response>(msg);
        if (response.error_code == 0)
        {
            // Starts from the server's march data, then copies in the target, type and lists from
            // the snapshot sent with the request.
            marchinfo info = new marchinfo(response);
            info.Target = arg.Target;
            info.MType = arg.MType;
            if (arg.Alist != null)
            {
                info.Alist = new List<Army_Info>();
                info.Alist.AddRange(arg.Alist);
            }
            if (arg.Rlist != null)
            {
                info.Rlist = new List<Collect_Res>();
                info.Rlist.AddRange(arg.Rlist);
            }
            // The march is recorded and drawn on the map only when the kingdom scene is active. In
            // other scenes only the bar, notice and follow steps below run.
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
            {
                // 更新dic，有更新就创建
                DataMgr.Instance.AddmarchInfoDictionary(info);
                KindomSceneMgr.Instance.CreateMarchGoMapView(info.marchID);
            }
            //整理数据瓶颈键值对
            marchinfo _mInfo = new marchinfo();
            // Converts the march into the form used by the march bar before looking for a bar.
            NetUsefulTool.Convert_BarMarchInfo(info, ref _mInfo);
            // 取空闲的瓶颈
            MarchBar bar = DataMgr.Instance.GetFreeMarchBar(DataMgr.CCastleGuid, _mInfo.marchID);
            // With no free bar the march is only logged, but the notice and Follow_Army still run.
            if(bar==null)
            {
                Log.ETag("progressbar", "cannot found free marchbar");
            }
            else if (_mInfo.ShowInBar)
            {
                bar.SetMarchInfo(_mInfo);
                EventMgr.Instance.DispatchEvent(EEvent.ZhanbarUI_RefreshUI, bar);
            }
            UIMgr.Instance.AddMainUINotify(I18N.T("union_102"));
            // Runs on every success, with or without a bar.
            NetUsefulTool.Follow_Army(_mInfo.marchID, _mInfo.MType);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    #endregion

    /// <summary>
    /// 外部资源信息
    /// </summary>
    public void Outside_Resource_Request()
    {
        // Paired with CloseReqBlock at the top of Outside_Resource_Response.
        UIMgr.Instance.OpenReqBlock();
        c2s_outside_resource_request _mMessage = new c2s_outside_resource_request { };
        byte[] protomessage = Serialize.GetProtocolBuffer(_mMessage);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_OUTSIDE_RESOURCE_REQUEST, protomessage, Outside_Resource_Response);
    }
    void Outside_Resource_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        // The reply is used without an error_code check.
        var _mResponse = Serialize.Gamelogic_Deserialize<s2c_outside_resource_response>(msg);

        // The page receives eight totals in fixed order: food, wood, stone, iron, silver,
        // indenture, manuscript, spice. It reads them by index.
        List<long> totalres = new List<long>();
        totalres.Add(_mResponse.out_food);
        totalres.Add(_mResponse.out_wood);
        totalres.Add(_mResponse.out_stone);
        totalres.Add(_mResponse.out_iron);
        totalres.Add(_mResponse.out_silver);
        totalres.Add(_mResponse.out_indenture);
        totalres.Add(_mResponse.out_manuscript);
        totalres.Add(_mResponse.out_spice);
        UIMgr.Instance.OpenWithList(EUIPage.UI_Alliance_Resourcessituation, totalres);
    }
    #region 捐献排行相关

    /// <summary>
    /// order_type
    /// </summary>
    /// <param name="type">5木材32石头27铁18粮食</param>
    /// <param name="pageId">"调用消息后打开的页面"</param>
    public void Order_List_Request(Oreder_Type type, EUIPage pageId)
    {
        // Saved so Order_List_Response knows which page to open with the ranking list.
        _pageid = (int)pageId;
        UIMgr.Instance.OpenReqBlock();
        c2s_order_list_request request = new c2s_order_list_request
        {
            order_type = (proto.new_message.OrederType)type,
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_ORDER_LIST_REQUEST,
            protomessage, Order_List_Response);
    }

    /// <summary>
    /// 排行榜前10 的 Response
    /// </summary>
    /// <param name="msg"></param>
    void Order_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_order_list_response response = Serialize.Gamelogic_Deserialize<s2c_order_list_response>(msg);
        if (response.error_code == 0)
        {
            // Each entry keeps only name and scores, in the order the server sent them.
            List<Alliance_Donate_Randking_info> lis_rankingInfo = new List<Alliance_Donate_Randking_info>();
            // 此处要listinfo
            for (int i = 0; i < response.order_list.Count; i++)
            {
                Alliance_Donate_Randking_info _itemInfo
                    = new Alliance_Donate_Randking_info(response.order_list[i].name, response.order_list[i].scores);
                lis_rankingInfo.Add(_itemInfo);
            }

            // Opens the page set by the request, then resets _pageid to 0.
            UIMgr.Instance.OpenWithList<Alliance_Donate_Randking_info>((EUIPage)_pageid, lis_rankingInfo);
            _pageid = 0;
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    #endregion

    /// <summary>
    /// 联盟捐献日志请求
    /// </summary>
    public void Donate_Log_List_Request(Log_Type type)
    {
        // Paired with CloseReqBlock at the top of Donate_Log_List_Response.
        UIMgr.Instance.OpenReqBlock();
        c2s_log_list_request request = new c2s_log_list_request
        {
            log_type = (proto.new_message.LogRecordType)type,
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LOG_LIST_REQUEST, protomessage, Donate_Log_List_Response);
    }

    /// <summary>
    /// 联盟捐献日志Response
    /// </summary>
    void Donate_Log_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();

        // No error_code check. Listeners get a list even when log_list is empty.
        s2c_log_list_response response = Serialize.Gamelogic_Deserialize<s2c_log_list_response>(msg);
        List<Alliance_Donate_Log_info> lis_pushlog = new List<Alliance_Donate_Log_info>();
        for (int i = 0; i < response.log_list.Count; i++)
        {
            // Each log entry keeps the role name, config_num and log_time.
            Alliance_Donate_Log_info _SinglePush
                = new Alliance_Donate_Log_info(response.log_list[i].role_name, response.log_list[i].config_num, response.log_list[i].log_time);
            lis_pushlog.Add(_SinglePush);
        }
        EventMgr.Instance.DispatchEvent(EEvent.Pop_Alliance_LogPush_Infos, lis_pushlog);
    }
    #region 个人积分
    public void Self_Order_Rank_Request(Oreder_Type type, int _Event)
    {
        // Picks which refresh event Self_Order_Rank_Response sends. No request block is used here.
        _eventid = _Event;
        c2s_self_order_rank_request request = new c2s_self_order_rank_request
        {
            order_type = (proto.new_message.OrederType)type,
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_SELF_ORDER_RANK_REQUEST, protomessage, Self_Order_Rank_Response);
    }
    void Self_Order_Rank_Response(byte[] msg)
    {
        s2c_self_order_rank_response response = Serialize.Gamelogic_Deserialize<s2c_self_order_rank_response>(msg);
        // 0, 1 and 2 each select one refresh event and pass order_rank. Any other value drops the
        // reply.
        switch (_eventid)
        {
            case 0:
                EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_WoodStack_Data_Refresh, response.order_rank);
                break;
            case 1:
                EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_QianStack_Data_Refresh, response.order_rank);
                break;
            case 2:
                EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_YellowAudit_Data_Refresh, response.order_rank);
                break;
            default:
                break;
        }
    }
    #endregion
    #endregion

    #region 联盟战争相关
    #region 盟友 与 仇敌
    /// <summary>
    /// 获取联盟盟友列表
    /// </summary>
    public void Get_League_friend_List_Request(int eventId)
    {
        // 0 makes the reply open UI_Alliance_Hostile. Any other value makes it dispatch
        // Alliance_On_War_Diplomacy_List.
        _eventid = eventId;
        UIMgr.Instance.OpenReqBlock();
        c2s_get_league_friend_list_request request = new c2s_get_league_friend_list_request
        {
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_GET_LEAGUE_FRIEND_LIST_REQUEST, protomessage, Get_League_friend_List_Response);
    }
    void Get_League_friend_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_league_friend_list_response response = Serialize.Gamelogic_Deserialize<s2c_get_league_friend_list_response>(msg);

        if (response.error_code == 0)
        {
            List<Enemy_LeagueInfo> lis_Friend = new List<Enemy_LeagueInfo>();
            for (int i = 0; i < response.friend_list.Count; i++)
            {
                // The league flag is wrapped in LeagueFlagInfo on its own and set after
                // construction.
                Enemy_LeagueInfo _enemyinfo = new Enemy_LeagueInfo(response.friend_list[i]);
                LeagueFlagInfo flaginfo = new LeagueFlagInfo(response.friend_list[i].league_flag);
                _enemyinfo.league_flag = flaginfo;
                lis_Friend.Add(_enemyinfo);
            }
            if (_eventid == 0)
            {
                // The friend list opens the same UI_Alliance_Hostile page as the enemy list.
                UIMgr.Instance.OpenWithList<Enemy_LeagueInfo>(EUIPage.UI_Alliance_Hostile, lis_Friend);
            }
            else
            {
                EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_War_Diplomacy_List, lis_Friend);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 获取联盟仇敌列表
    /// </summary>
    public void Get_League_Enemy_List_Request(int eventid)
    {
        // Same selector rule as the friend list: 0 opens the page, anything else dispatches the
        // diplomacy event.
        _eventid = eventid;
        UIMgr.Instance.OpenReqBlock();
        c2s_get_league_enemy_list_request request = new c2s_get_league_enemy_list_request
        {
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_GET_LEAGUE_ENEMY_LIST_REQUEST, protomessage, Get_League_Enemy_List_Response);
    }
    void Get_League_Enemy_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_league_enemy_list_response response = Serialize.Gamelogic_Deserialize<s2c_get_league_enemy_list_response>(msg);

        if (response.error_code == 0)
        {
            List<Enemy_LeagueInfo> lis_Enemy = new List<Enemy_LeagueInfo>();
            for (int i = 0; i < response.enemy_list.Count; i++)
            {
                Enemy_LeagueInfo _enemyinfo = new Enemy_LeagueInfo(response.enemy_list[i]);
                LeagueFlagInfo flaginfo = new LeagueFlagInfo(response.enemy_list[i].league_flag);
                _enemyinfo.league_flag = flaginfo;
                lis_Enemy.Add(_enemyinfo);
            }
            if (_eventid == 0)
            {
                UIMgr.Instance.OpenWithList<Enemy_LeagueInfo>(EUIPage.UI_Alliance_Hostile, lis_Enemy);
            }
            else
            {
                EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_War_Diplomacy_List, lis_Enemy);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 提出议和
    /// </summary>
    public void League_Make_Peace_Request(int leagueid, string content)
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_league_make_peace_request request = new c2s_league_make_peace_request
        {
            league_id = leagueid,
            content = UIUsefulTool.FilterSensitiveWord(content),
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_MAKE_PEACE_REQUEST, protomessage, League_Make_Peace_Response);
    }
    void League_Make_Peace_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_make_peace_response response = Serialize.Gamelogic_Deserialize<s2c_league_make_peace_response>(msg);
        if (response.error_code == 0)
        {
            // On success and on error the diplomacy list event is sent with 1. The error path also
            // shows the dialog.
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 1);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 1);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }


    /// <summary>
    /// 议和答复
    /// </summary>
    public void League_Peace_Answer_Request(int leagueid, int content)
    {
        // The answer value is sent as it is.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_peace_answer_request request = new c2s_league_peace_answer_request
        {
            league_id = leagueid,
            answer = content
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_PEACE_ANSWER_REQUEST, protomessage, League_Peace_Answer_Response);
    }
    void League_Peace_Answer_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_peace_answer_response response = Serialize.Gamelogic_Deserialize<s2c_league_peace_answer_response>(msg);
        if (response.error_code == 0)
        {
            // Sends 1 on both outcomes, like the peace proposal reply.
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 1);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 1);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 宣战
    /// </summary>
    public void League_Declare_War_Request(int leagueid)
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_league_declare_war_request request = new c2s_league_declare_war_request
        {
            league_id = leagueid
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_DECLARE_WAR_REQUEST, protomessage, League_Declare_War_Response);
    }
    void League_Declare_War_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_declare_war_response response = Serialize.Gamelogic_Deserialize<s2c_league_declare_war_response>(msg);
        // Success needs no client update here. Only an error shows something.
        if (response.error_code == 0)
        {
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 提出建交
    /// </summary>
    public void League_Make_Friendly_Request(int leagueid, string content)
    {
        UIMgr.Instance.OpenReqBlock();
        // The content is put into the request as given.
        c2s_league_make_friendly_request request = new c2s_league_make_friendly_request
        {
            league_id = leagueid,
            content = content
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_MAKE_FRIENDLY_REQUEST, protomessage, League_Make_Friendly_Response);
    }
    void League_Make_Friendly_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_make_friendly_response response = Serialize.Gamelogic_Deserialize<s2c_league_make_friendly_response>(msg);
        if (response.error_code == 0)
        {
            // Friendship replies send 0 on both outcomes. Peace replies send 1.
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 0);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 0);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }


    /// <summary>
    /// 建交答复
    /// </summary>
    public void League_Friendly_Answer_Request(int leagueid, int content)
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_league_friendly_answer_request request = new c2s_league_friendly_answer_request
        {
            league_id = leagueid,
            answer = content
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_FRIENDLY_ANSWER_REQUEST, protomessage, League_Friendly_Answer_Response);
    }
    void League_Friendly_Answer_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_friendly_answer_response response = Serialize.Gamelogic_Deserialize<s2c_league_friendly_answer_response>(msg);
        if (response.error_code == 0)
        {
            // Sends 0 on both outcomes, like the other friendship replies.
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 0);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 0);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 解除邦交
    /// </summary>
    public void League_Relieve_Friendly_Request(int leagueid)
    {
        UIMgr.Instance.OpenReqBlock();
        c2s_league_relieve_friend_request request = new c2s_league_relieve_friend_request
        {
            league_id = leagueid
        };
        // Paired with CloseReqBlock in League_Relieve_Friendly_Response.
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_RELIEVE_FRIENDLY_REQUEST, protomessage, League_Relieve_Friendly_Response);
    }
    void League_Relieve_Friendly_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_relieve_friend_response response = Serialize.Gamelogic_Deserialize<s2c_league_relieve_friend_response>(msg);
        if (response.error_code == 0)
        {
            // Sends 0 on both outcomes, so the friendship list is refreshed even after a failed
            // request.
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 0);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(EEvent.Upate_Alliance_Diplomacy_List, 0);
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }


    #endregion

    /// <summary>
    /// 获取历史联盟战争列表
    /// </summary>
    public void Get_League_History_War_List_Request()
    {
        // Paired with CloseReqBlock at the top of Get_League_History_War_List_Response.
        UIMgr.Instance.OpenReqBlock();
        c2s_get_league_history_war_list_request request = new c2s_get_league_history_war_list_request
        {
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_GET_LEAGUE_HISTORY_WAR_LIST_REQUEST, protomessage, Get_League_History_War_List_Response);
    }
    void Get_League_History_War_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_league_history_war_list_response response = Serialize.Gamelogic_Deserialize<s2c_get_league_history_war_list_response>(msg);

        if (response.error_code == 0)
        {
            List<History_WarInfo> lis_WarInfo = new List<History_WarInfo>();
            for (int i = 0; i < response.war_list.Count; i++)
            {
                // Each entry copies the league name, tag, level, power, language, result and end
                // time. The flag is added after.
                History_WarInfo _AllianceWarInfo
                    = new History_WarInfo(response.war_list[i].league_name, response.war_list[i].league_tag,
                                              response.war_list[i].league_lv, response.war_list[i].league_power, response.war_list[i].league_language,
                                              response.war_list[i].result, response.war_list[i].end_time);
                LeagueFlagInfo flaginfo = new LeagueFlagInfo(response.war_list[i].league_flag);
                _AllianceWarInfo.league_flag = flaginfo;
                lis_WarInfo.Add(_AllianceWarInfo);
            }
            // Always sent as an event; this reply never opens a page itself.
            EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_War_History_List, lis_WarInfo);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 获取战争动态列表
    /// </summary>
    public void Get_League_Fight_List_Request(int eventid)
    {
        // 0 opens UI_Alliance_war. Any other value dispatches Alliance_On_War_Dynamics_List.
        _eventid = eventid;
        UIMgr.Instance.OpenReqBlock();
        c2s_get_league_fight_list_request request = new c2s_get_league_fight_list_request
        {
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_GET_LEAGUE_FIGHT_LIST_REQUEST, protomessage, Get_League_Fight_List_Response);
    }
    void Get_League_Fight_List_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_league_fight_list_response response = Serialize.Gamelogic_Deserialize<s2c_get_league_fight_list_response>(msg);

        if (response.error_code == 0)
        {
            List<League_FightInfo> lis_FightInfo = new List<League_FightInfo>();
            for (int i = 0; i < response.fight_list.Count; i++)
            {
                LeagueFightInfo info = response.fight_list[i];
                // Each fight starts with type and timing. The attacker and defender fields below
                // are filled only when the server sent them.
                League_FightInfo _AllianceWarInfo = new League_FightInfo(info.fight_type, info.left_time, info.init_time);
                if (response.fight_list[i].player_attacker != null)
                {
                    _AllianceWarInfo.player_attacker = new Player_FightInfo(response.fight_list[i].player_attacker);
                }
                if (response.fight_list[i].mass_attacker != null)
                {
                    _AllianceWarInfo.mass_attacker = new Mass_B_Info(response.fight_list[i].mass_attacker);
                }
                if (response.fight_list[i].player_defender != null)
                {
                    _AllianceWarInfo.player_defender = new Player_FightInfo(response.fight_list[i].player_defender);
                }
                if (response.fight_list[i].lcastle_defender != null)
                {
                    _AllianceWarInfo.lcastle_defender = new League_CastleFightInfo(response.fight_list[i].lcastle_defender);
                }
                if (response.fight_list[i].tribe_defender != null)
                {
                    _AllianceWarInfo.tribe_defender = new Tribe_GroundInfo(response.fight_list[i].tribe_defender);
                }
                if (response.fight_list[i].zone_defender != null)
                {
                    _AllianceWarInfo.Net_defender = new Magic_NetInfo(response.fight_list[i].zone_defender);
                    // A zone defender gets its position and name from the map_zone_node config
                    // line for its id. For example, loc1_x "120" sets Vec.x to 120. loc1_y and
                    // name are read only when loc1_x is present, and int.Parse throws on text that
                    // is not an integer.
                    Dictionary<string, string> dic = ConfigMgr.Instance.getLine(_AllianceWarInfo.Net_defender.id, "map_zone_node");
                    if (dic.ContainsKey("loc1_x"))
                    {
                        _AllianceWarInfo.Net_defender.Vec.x = int.Parse(dic["loc1_x"]);
                        _AllianceWarInfo.Net_defender.Vec.y = int.Parse(dic["loc1_y"]);
                        _AllianceWarInfo.Net_defender._name = I18N.T(dic["name"]);
                    }
                }
                lis_FightInfo.Add(_AllianceWarInfo);
            }
            // The fight list uses the same page-or-event rule as the friend and enemy lists.
            if (_eventid == 0)
            {
                UIMgr.Instance.OpenWithList<League_FightInfo>(EUIPage.UI_Alliance_war, lis_FightInfo);
            }
            else
            {
                EventMgr.Instance.DispatchEvent(EEvent.Alliance_On_War_Dynamics_List, lis_FightInfo);
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// 获取联战统计
    /// </summary>
    public void Get_League_War_Record_Request()
    {
        // Paired with CloseReqBlock at the top of Get_League_War_Record_Response.
        UIMgr.Instance.OpenReqBlock();
        c2s_league_war_record_request request = new c2s_league_war_record_request
        {
        };
        byte[] protomessage = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSGID.MSGID_C2S_LEAGUE_WAR_RECORD_REQUEST, protomessage, Get_League_War_Record_Response);
    }
    void Get_League_War_Record_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_league_war_record_response response = Serialize.Gamelogic_Deserialize<s2c_league_war_record_response>(msg);
        // No error_code check. The record page opens even with an empty list.
        List<War_Record_Info> lis_WarRecordInfo = new List<War_Record_Info>();
        for (int i = 0; i < response.record_list.Count; i++)
        {
            War_Record_Info _WarRecordInfo = new War_Record_Info(response.record_list[i]);
            lis_WarRecordInfo.Add(_WarRecordInfo);
        }
        UIMgr.Instance.OpenWithList(EUIPage.UI_Alliance_WarRecord, lis_WarRecordInfo);
    }

    #endregion
}
