/*
 * Builds client-to-server protobuf requests and sends them to the game server. Each method fills a
 * generated message from its arguments, serializes it with Serialize.GetProtocolBuffer and passes
 * the bytes and a message_id to NetMgr.Instance.SendMessageToGameSvr, often with a response
 * handler from S2C.ProtoKingdomMgr. The nested ProtoKingdomMgr handles world-map traffic: entering
 * the map registers ReConnect_Event for reconnect success, and leaving the map unregisters it. The
 * generic march overloads convert Army_Info and Collect_Res lists to wire types and wrap a
 * two-argument callback, so an extra value travels along to the response.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public static class C2S
{
    public static void c2s_equip_decompose_request(List<int> equipList)
    {
        var protoMsg = new c2s_equip_decompose_request();
        // Ids are converted with an unchecked int-to-uint cast, so -1 becomes 4294967295; a null
        // equipList throws in ConvertAll before anything is sent.
        protoMsg.equip_id.AddRange(equipList.ConvertAll(
            item => (uint)item
            )
        );
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_equip_decompose_request, Serialize.GetProtocolBuffer(protoMsg));
    }

    /// <summary>
    /// The message has no fields set and no callback is passed, unlike most of the map requests
    /// below.
    /// </summary>
    public static void c2s_Get_Equipment_list_request()
    {
        var protoMsg = new c2s_Get_Equipment_list_request();

        var msg = Serialize.GetProtocolBuffer(protoMsg);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Equipment_list_Request, msg);
    }

    public static void c2s_set_league_language_request(int language)
    {
        byte[] msg = null;
        c2s_set_league_language_request protoMsg = new c2s_set_league_language_request();
        protoMsg.language = language;

        msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_set_league_language_request, msg);
    }

    /// <summary>
    /// Base march sender. Ids are cast to uint and the grid target is copied as signed x/y. Troop
    /// and resource lists are appended only when they are non-null and non-empty, so a null list
    /// and an empty list produce the same message. The NetCall callback receives the reply bytes.
    /// </summary>
    public static void c2s_march_request(int cityId, Vctor2 target, int heroId, int massId, MarchType marchType, List<ArmyInfo> arms, List<CollectRes> res, NetCall callback)
    {
        c2s_march_request protoMsg = new c2s_march_request();
        protoMsg.castle_id = (uint)cityId;
        protoMsg.hero_id = (uint)heroId;
        protoMsg.march_type = marchType;
        protoMsg.mass_id = (uint)massId;
        protoMsg.target_grid_x = target.x;
        protoMsg.target_grid_y = target.y;

        if (null != arms && arms.Count > 0)
            protoMsg.army_list.AddRange(arms);

        if (null != res && res.Count > 0)
            protoMsg.rlist.AddRange(res);

        var msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Marching_Request, msg, callback);
    }

    /// <summary>
    /// Adapter for callers that hold Army_Info/Collect_Res lists. When callback is null it returns
    /// without sending anything. Otherwise it copies each entry into a new ArmyInfo/CollectRes (AID
    /// cast to uint, RCount and Rtype cast to int) and calls the NetCall overload with a lambda
    /// that forwards the reply bytes together with arg.
    /// </summary>
    public static void c2s_march_request<TU>(int cityId, Vctor2 target, int heroId, int massId, MarchType marchType,
        List<Army_Info> alist, List<Collect_Res> rlist, Action<byte[], TU> callback, TU arg)
    {
        if (null != callback)
        {
            List<ArmyInfo> armyList = new List<ArmyInfo>();
            List<CollectRes> resList = new List<CollectRes>();
            // A null alist or rlist leaves the converted list empty, and the base overload then
            // adds nothing for it.
            if (null != alist)
                for (int i = 0; i < alist.Count; i++)
                {
                    ArmyInfo cur = new ArmyInfo
                    {
                        AID = (uint)alist[i].AID,
                        ACount = alist[i].ACount
                    };
                    armyList.Add(cur);
                }

            if (null != rlist)
                for (int i = 0; i < rlist.Count; i++)
                {
                    CollectRes cur = new CollectRes
                    {
                        rcount = (int)rlist[i].RCount,
                        rtype = (int)rlist[i].Rtype,
                    };
                    resList.Add(cur);
                }

            // The lambda captures callback and arg, so both are used when the reply arrives rather
            // than when this method returns.
            c2s_march_request(cityId, target, heroId, massId, marchType, armyList, resList, (msg) =>
            {
                callback(msg, arg);
            });
        }
    }

    /// <summary>
    /// Same shape as c2s_march_request, but it targets a map object by targetId and carries the
    /// reserve string instead of a mass id; it is sent as MSG_ID_Map_March_Request.
    /// </summary>
    public static void c2s_map_march_request(int cityId, Vctor2 target, int heroId, int targetId, MarchType marchType, string reserve, List<ArmyInfo> arms, List<CollectRes> res, NetCall callback)
    {
        c2s_map_march_request protoMsg = new c2s_map_march_request();
        protoMsg.castle_id = (uint)cityId;
        protoMsg.hero_id = (uint)heroId;
        protoMsg.march_type = marchType;
        protoMsg.target_id = (uint)targetId;
        protoMsg.target_grid_x = target.x;
        protoMsg.target_grid_y = target.y;
        protoMsg.reserve = reserve;

        if (null != arms && arms.Count > 0)
            protoMsg.army_list.AddRange(arms);

        if (null != res && res.Count > 0)
            protoMsg.rlist.AddRange(res);

        var msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Map_March_Request, msg, callback);
    }

    /// <summary>
    /// Mirrors the generic march overload for map marches: the same null-callback early exit and
    /// list conversion apply, and reserve is passed through unchanged.
    /// </summary>
    public static void c2s_map_march_request<TU>(int cityId, Vctor2 target, int heroId, int targetId, MarchType marchType, string reserve,
        List<Army_Info> alist, List<Collect_Res> rlist, Action<byte[], TU> callback, TU arg)
    {
        if (null != callback)
        {
            List<ArmyInfo> armyList = new List<ArmyInfo>();
            List<CollectRes> resList = new List<CollectRes>();
            if (null != alist)
                for (int i = 0; i < alist.Count; i++)
                {
                    ArmyInfo cur = new ArmyInfo
                    {
                        AID = (uint)alist[i].AID,
                        ACount = alist[i].ACount
                    };
                    armyList.Add(cur);
                }

            if (null != rlist)
                for (int i = 0; i < rlist.Count; i++)
                {
                    CollectRes cur = new CollectRes
                    {
                        rcount = (int)rlist[i].RCount,
                        rtype = (int)rlist[i].Rtype,
                    };
                    resList.Add(cur);
                }

            c2s_map_march_request(cityId, target, heroId, targetId, marchType, reserve, armyList, resList, (msg) =>
            {
                callback(msg, arg);
            });
        }
    }

    public static void c2s_get_casino_info_request()
    {
        c2s_get_casino_info_request protoMsg = new c2s_get_casino_info_request();
        protoMsg.reverse = string.Empty;
        var msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Casino_Info_request, msg);
    }

    public static void c2s_refresh_casino_pass_request(int operationType)
    {
        // operationType is copied as a signed int with no conversion.
        c2s_refresh_casino_pass_request protoMsg = new c2s_refresh_casino_pass_request();
        protoMsg.operate_type = operationType;
        protoMsg.reserve = string.Empty;
        var msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_refresh_Casino_pass_request, msg);
    }

    public static void c2s_level_up_casino_request()
    {

    }

    public static void c2s_casino_lottory_request(int opType)
    {
        c2s_casino_lottory_request protoMsg = new c2s_casino_lottory_request();
        protoMsg.oper_type = opType;
        protoMsg.reserve = string.Empty;
        var msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_casino_lottory_request, msg);
    }

    public static void c2s_get_lottory_history_request()
    {
        c2s_get_lottory_history_request protoMsg = new c2s_get_lottory_history_request();
        protoMsg.reserver = string.Empty;
        var msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_lottory_history_request, msg);
    }

    /// <summary>
    /// When the caller omits it, reverse defaults to the text "{}" and is written into the reserve
    /// field.
    /// </summary>
    public static void c2s_client_action_request(int evtId, string reverse = "{}")
    {
        c2s_client_action_request protoMsg = new c2s_client_action_request();
        protoMsg.event_id = (uint)evtId;
        protoMsg.reserve = reverse;
        var msg = Serialize.GetProtocolBuffer(protoMsg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_client_action_request, msg);
    }

    /// <summary>
    /// World-map requests. Most attach an S2C.ProtoKingdomMgr handler, and several open the UI
    /// request block before sending.
    /// </summary>
    public static class ProtoKingdomMgr
    {
        /// <summary>
        /// Reconnect handler registered by EnterMapInfoRequest and GuideEnterMapInfoRequest. In the
        /// thumbnail world-map scene it does nothing and stays registered. In the kingdom scene it
        /// blocks input, raises the cloud-mask event, clears cached kingdom data, moves to the
        /// camera's last grid cell (lx, ly) in kingdom DataMgr.CKingID and re-sends a move-map
        /// request for that cell. In any other scene it unregisters itself.
        /// </summary>
        private static void ReConnect_Event(CoreEvent<int> e)
        {
            if (SceneMgr.Instance.Thumbnail_WorldMap_Scene)
                return;
            else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
            {
                UIMgr.Instance.OpenReqBlock();
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_OpenCloudMask, true));
                KindomSceneMgr.Instance.Clear_kingdom_info();
                KindomSceneMgr.Instance.GotoTargetPosition(DataMgr.CKingID, new Vctor2(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly), false);
                // Uses the same lx/ly as the camera move, so the requested map region matches
                // where the camera is placed.
                MoveMapInfoRequest(KindomSceneMgr.Instance.m_CameraDrag.lx, KindomSceneMgr.Instance.m_CameraDrag.ly, DataMgr.CKingID, DataMgr.Instance.UserData.UserId);
            }
            else
                EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ReConnect_Event);
        }

        /// <summary>
        /// vec is split into posX/posY, and the response lambda captures those ints, so
        /// EnterMapInfoResponse receives the requested centre when the reply arrives.
        /// </summary>
        public static void EnterMapInfoRequest(Vctor2 vec, int serverId, int userid)
        {
            int posX = vec.x;
            int posY = vec.y;
            c2s_enter_map_request protoMsg = new c2s_enter_map_request()
            {
                gird_x = posX,
                gird_y = posY,
                server_id = (uint)serverId,
                user_id = (uint)userid
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);

            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Enter_Map_Request, msg,
                (bytes) => { S2C.ProtoKingdomMgr.EnterMapInfoResponse(bytes, new Vctor2(posX, posY)); });
            // The listener is added after the send. It is removed in LeaveMapInfoRequest, and in
            // ReConnect_Event when the scene is neither the thumbnail nor the kingdom scene.
            EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ReConnect_Event);
        }

        /// <summary>
        /// Requests a view by grid only, with no server or user id, under
        /// MSG_ID_Get_MapView_Request. The reply still goes through EnterMapInfoResponse, and the
        /// same reconnect handler is registered.
        /// </summary>
        public static void GuideEnterMapInfoRequest(int x, int y)
        {
            c2s_Get_MapView_request protoMsg = new c2s_Get_MapView_request()
            {
                gird_x = x,
                gird_y = y
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_MapView_Request, msg,
                (bytes) => { S2C.ProtoKingdomMgr.EnterMapInfoResponse(bytes, new Vctor2(x, y)); });
            EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ReConnect_Event);
        }

        /// <summary>
        /// Called both from outside and by ReConnect_Event. It leaves the reconnect listener
        /// untouched, and the reply goes to MoveMapInfoResponse with the requested x and y.
        /// </summary>
        public static void MoveMapInfoRequest(int x, int y, int serverId, int userid)
        {
            c2s_move_map_request protoMsg = new c2s_move_map_request()
            {
                gird_x = x,
                gird_y = y,
                server_id = (uint)serverId,
                user_id = (uint)userid
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);

            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Move_Map_Request, msg,
                (bytes) => { S2C.ProtoKingdomMgr.MoveMapInfoResponse(bytes, new Vctor2(x, y)); });
        }

        public static void LeaveMapInfoRequest(int userid)
        {
            // S2C's MMoveCastleType is cleared before the request is built, so the clearing
            // happens whether or not a reply comes back.
            S2C.ProtoKingdomMgr.MMoveCastleType.Clear();
            c2s_leave_map_request protoMsg = new c2s_leave_map_request()
            {
                user_id = (uint)userid,
                server_id = (uint)DataMgr.CKingID,
            };

            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Leave_Map_Request, msg,
                S2C.ProtoKingdomMgr.LeaveMapInfoResponse);
            EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_ReConnectSucceed, ReConnect_Event);
        }

        /// <summary>
        /// Continues an existing march toward mInfo.Target. If
        /// March_Time_Compute.Judge_March_Limit(time) fails, a tip is shown and no request block is
        /// opened and nothing is sent. Otherwise the block opens, the request is logged and the
        /// reply goes to RespGoonMarch.
        /// </summary>
        public static void SendGoonMarch(marchinfo mInfo,int time)
        {
            if (!March_Time_Compute.Judge_March_Limit(time))
            {
                March_Time_Compute.Show_March_limit_Tips();
                return;
            }
            UIMgr.Instance.OpenReqBlock();
            c2s_goon_march_Request protoMsg = new c2s_goon_march_Request()
            {
                march_id = (uint)mInfo.marchID,
                march_type = (MarchType)mInfo.MType,
                pos_x = mInfo.Target.x,
                pos_y = mInfo.Target.y,
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            Log.D("posX:{0},posY:{1},type:{2},marchID:{3}", protoMsg.pos_x, protoMsg.pos_y, protoMsg.march_type.ToString(), mInfo.marchID);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_March_Goon_Request, msg, S2C.ProtoKingdomMgr.RespGoonMarch);
        }

        /// <summary>
        /// Starts a new march. The city is DataMgr.CastleId unless that is -1, in which case
        /// DataMgr.CCastleGuid is used, and the mass id is 0 on this path. The original Alist/Rlist
        /// go into the outgoing message, while a separate marchinfo with its own list copies
        /// becomes the callback argument for Send_March_Response.
        /// </summary>
        public static void Send_march_Request(marchinfo mInfo,int time)
        {
            if (!March_Time_Compute.Judge_March_Limit(time))
            {
                March_Time_Compute.Show_March_limit_Tips();
                return;
            }
            UIMgr.Instance.OpenReqBlock();

            int cityid = DataMgr.CastleId != -1 ? DataMgr.CastleId : DataMgr.CCastleGuid;

            marchinfo copyInfo = new marchinfo //复制一份 因为再次请求的时候会不断重置临时兵力数据
            {
                Kingdom_id = mInfo.Kingdom_id,
                HeroID = mInfo.HeroID,
                Target = mInfo.Target,
                MType = mInfo.MType,
                Alist = new List<Army_Info>(),
                Rlist = new List<Collect_Res>()
            };

            // Null source lists leave the copies empty rather than null. Only the lists are new;
            // their entries come from mInfo.
            if (null != mInfo.Alist)
                copyInfo.Alist.AddRange(mInfo.Alist);

            if (null != mInfo.Rlist)
                copyInfo.Rlist.AddRange(mInfo.Rlist);

            C2S.c2s_march_request(cityid, mInfo.Target, mInfo.HeroID,
                0, (MarchType)mInfo.MType, mInfo.Alist,
                mInfo.Rlist, S2C.ProtoKingdomMgr.Send_March_Response, copyInfo);
        }

        public static void Sendmarch_ReturnRequest(int marchId)
        {
            UIMgr.Instance.OpenReqBlock();
            // castle_id always comes from DataMgr.CCastleGuid here, unlike Send_march_Request,
            // which prefers DataMgr.CastleId.
            c2s_marching_return_request protoMsg = new c2s_marching_return_request()
            {
                marching_id = (uint)marchId,
                castle_id = (uint)DataMgr.CCastleGuid,
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_marching_return_request, msg,
                S2C.ProtoKingdomMgr.ReturnmarchResponse);
        }

        /// <summary>
        /// type is not part of the message. It is captured and passed to
        /// Resource_detail_info_response, and it defaults to 0.
        /// </summary>
        public static void Resource_detail_info_request(int x, int y, int type = 0)
        {
            UIMgr.Instance.OpenReqBlock();
            c2s_mappoint_detail_request protoMsg = new c2s_mappoint_detail_request()
            {
                target_grid_x = x,
                target_grid_y = y,
            };

            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_MapPoint_Detail_Request, msg,
                (bytes) => { S2C.ProtoKingdomMgr.Resource_detail_info_response(bytes, type); });
        }

        public static void league_coord_request(int leagueid)
        {
            UIMgr.Instance.OpenReqBlock();
            // user_id is read from the current user data, so only the league id varies between
            // calls.
            c2s_league_coord_request protoMsg = new c2s_league_coord_request()
            {
                league_id = (uint)leagueid,
                user_id = (uint)DataMgr.Instance.UserData.UserId,
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_League_Coord_Request, msg,
                S2C.ProtoKingdomMgr.league_coord_response);
        }

        public static void Get_Map_Area_Info_Request(int leagueid)
        {
            UIMgr.Instance.OpenReqBlock();
            // The request message is empty. leagueid is not sent; it is handed to
            // SendMessageToGameSvr next to Get_Map_Area_Info_Response.
            c2s_get_map_area_info_request protoMsg = new c2s_get_map_area_info_request();
            var msg = Serialize.GetProtocolBuffer(protoMsg);

            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Map_Area_Info_request, msg,
                S2C.ProtoKingdomMgr.Get_Map_Area_Info_Response, leagueid);
        }

        /// <summary>
        /// role_id is the current user. name is never sent and reaches Trade_Res_Pre_Response only
        /// through the closure. With the defaults, the option city id is 0 and the resource type is
        /// ResourceAlliance, cast to uint.
        /// </summary>
        public static void Send_Trade_Res_Pre_request(int mTargetUserId, int targetUserCastleId, string name, int optionCityId = 0, ResourceType resourceType = ResourceType.ResourceAlliance)
        {
            c2s_resource_trade_pre_request protoMsg = new c2s_resource_trade_pre_request()
            {
                role_id = (uint)DataMgr.Instance.UserData.UserId,
                target_role_id = (uint)mTargetUserId,
                target_city_id = (uint)targetUserCastleId,
                resource_type = (uint)resourceType,
                resource_option_city_id = (uint)optionCityId,
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Resource_Trade_Pre_Request, msg,
                (bytes) => { S2C.ProtoKingdomMgr.Trade_Res_Pre_Response(bytes, name); });
        }

        /// <summary>
        /// needResrsh is not sent; it is captured for MapCollectInfo_Response.
        /// </summary>
        public static void SendGetMapCollectInfo(bool needResrsh)
        {
            UIMgr.Instance.OpenReqBlock();
            c2s_Get_CollectType_Request protoMsg = new c2s_Get_CollectType_Request()
            {
                reverse = string.Empty
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_CollectType_Request, msg,
                (bytes) => { S2C.ProtoKingdomMgr.MapCollectInfo_Response(bytes, needResrsh); });
        }

        /// <summary>
        /// isAddColl goes straight into op. The info fields are copied one by one: kingid and ID
        /// are cast to uint, cType to int, and PosId is split into xID/yID.
        /// </summary>
        public static void SendMapCollectRequest(CollInfo info, uint isAddColl)
        {
            UIMgr.Instance.OpenReqBlock();
            c2s_Op_CollectType_Request protoMsg = new c2s_Op_CollectType_Request()
            {
                op = isAddColl,

                info = new C_Info()
                {
                    kingid = (uint)info.kingid,
                    cType = (int)info.cType,
                    xID = info.PosId.x,
                    yID = info.PosId.y,
                    ID = (uint)info.ID,
                    cName = info.cName,
                }
            };

            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Op_CollectType_Request, msg,
                S2C.ProtoKingdomMgr.CollectInfoSendSuccess);
        }

        /// <summary>
        /// Unlike most map lookups in this class, this one opens no request block before sending.
        /// </summary>
        public static void Get_Targert_Mapinfo_Request(int x, int y, int serverId)
        {
            c2s_get_targert_mapinfo_request protoMsg = new c2s_get_targert_mapinfo_request()
            {
                gird_x = x,
                gird_y = y,
                server_id = (uint)serverId,
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);

            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Targert_Mapinfo_Request, msg,
                S2C.ProtoKingdomMgr.Get_Targert_Mapinfo_Response);
        }

        public static void Get_Kindom_Info_Request()
        {
            UIMgr.Instance.OpenReqBlock();
            c2s_get_kindom_info_list_request protoMsg = new c2s_get_kindom_info_list_request();
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Kindom_Info_List_request, msg,
                S2C.ProtoKingdomMgr.Get_Kindom_Info_Response);
        }

        public static void Get_One_Kindom_Info_Request(int kid)
        {
            UIMgr.Instance.OpenReqBlock();
            // kid is cast to uint without a range check, so a negative id wraps to a large value.
            c2s_get_one_kindom_info_request protoMsg = new c2s_get_one_kindom_info_request()
            {
                kingdom_id = (uint)kid
            };
            var msg = Serialize.GetProtocolBuffer(protoMsg);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_One_Kindom_Info_request, msg,
                S2C.ProtoKingdomMgr.Get_One_Kindom_Info_Response);
        }
    }
}
