/*
 * Turns server messages for a game client into client state and UI changes. Each byte-array
 * handler decodes its protobuf type with Serialize.Gamelogic_Deserialize and checks the error
 * field. On success it updates shared singletons (DataMgr, KindomSceneMgr, UIMgr), and on failure
 * it usually shows PopupServerErrorDialog. Several outer handlers do no work of their own and pass
 * the whole message to listeners through TriggerServerRespNtf. The nested ProtoKingdomMgr keeps
 * the map cache DataMgr.Instance.LandBuildingInfo, keyed by grid position: its Set helpers only
 * store a converted PointInfo, while its Add helpers store first and then draw the object from
 * that stored entry. March handlers build marchinfo records, register them, draw them on the map
 * and bind them to progress bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto;
using proto.new_message;
public static class S2C
{
    /// <summary>
    /// Decodes the raw bytes and hands the typed message to the process method. The same
    /// decode-then-process split is used by the casino, lottery and client action handlers below.
    /// </summary>
    public static void s2c_equip_decompose_response(byte[] msg)
    {
        var message = Serialize.Gamelogic_Deserialize<s2c_equip_decompose_response>(msg);
        process_s2c_equip_decompose_response(message);
    }
    public static void process_s2c_equip_decompose_response(s2c_equip_decompose_response resp)
    {
        // Zero means success. Any other code only shows the server error dialog and raises no
        // event, so listeners hear only about successful decompositions.
        if (resp.error_code == 0)
        {
            Log.I("equip", "equipment decompose suc");
            UIMgr.Instance.AddMainUINotify(I18N.T("forge_81"), false);
            TriggerServerRespNtf(resp);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }
    #region 商会 和表情
    /// <summary>
    /// Every handler in this region forwards the message unchanged through TriggerServerRespNtf
    /// without looking at any error field, so the listeners must check errors themselves.
    /// </summary>
    public static void s2c_get_casino_info_response(byte[] msg)
    {
        var message = Serialize.Gamelogic_Deserialize<s2c_get_casino_info_response>(msg);
        process_s2c_get_casino_info_response(message);
    }

    /// <summary>
    /// Does nothing but broadcast, so the casino UI, or whoever listens for ReceiveServerRespNtf,
    /// holds all handling for this response.
    /// </summary>
    public static void process_s2c_get_casino_info_response(s2c_get_casino_info_response resp)
    {
        TriggerServerRespNtf(resp);
    }

    public static void s2c_refresh_Casino_pass_response(byte[] msg)
    {
        var message = Serialize.Gamelogic_Deserialize<s2c_refresh_casino_pass_response>(msg);
        process_s2c_refresh_casino_pass_response(message);
    }

    public static void process_s2c_refresh_casino_pass_response(s2c_refresh_casino_pass_response resp)
    {
        TriggerServerRespNtf(resp);
    }


    public static void s2c_level_up_casino_response(byte[] msg)
    {
    }

    public static void s2c_casino_lottory_response(byte[] msg)
    {
        var message = Serialize.Gamelogic_Deserialize<s2c_casino_lottory_response>(msg);
        process_s2c_casino_lottory_response(message);
    }

    /// <summary>
    /// Like the other casino handlers, this hands the lottery result to listeners as-is; no local
    /// data is touched here.
    /// </summary>
    public static void process_s2c_casino_lottory_response(s2c_casino_lottory_response resp)
    {
        TriggerServerRespNtf(resp);
    }


    public static void s2c_get_lottory_history_response(byte[] msg)
    {
        var message = Serialize.Gamelogic_Deserialize<s2c_get_lottory_history_response>(msg);
        process_s2c_get_lottory_history_response(message);
    }
    public static void process_s2c_get_lottory_history_response(s2c_get_lottory_history_response resp)
    {
        TriggerServerRespNtf(resp);
    }
    #endregion 商会 和表情

    //-- Alliance
    public static void s2c_set_league_language_response(byte[] msg)
    {
        // Decodes and handles inline rather than through a separate process method, so no typed
        // entry point exists for this response.
        var message = Serialize.Gamelogic_Deserialize<s2c_set_league_language_response>(msg);
        if (message.error_code == 0)
        {
            Log.I("equip", "s2c_set_league_language_response suc");
            // Takes the cached league record of the current user; the change is applied to that
            // shared object, not to a copy made here.
            var userLeague = DataMgr.Instance.LeagueData.UserLeagueInfo;
            // Passes the attribute id, the language currently stored in LeagueLanguage and the new
            // language from the message to UpdateProperty.
            userLeague.UpdateProperty(UserLeagueAtt.Language, userLeague.LeagueLanguage, message.language);
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_34"));
        }
        else
        {
            // On failure this handler builds its own localized dialog with the "error_id：" label
            // and the numeric code, instead of using PopupServerErrorDialog like the others.
            int error = message.error_code;
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_56"), "error_id：", error));
        }
    }


    /// <summary>
    /// Wraps any protobuf message in a CoreEvent tagged ReceiveServerRespNtf and dispatches it.
    /// Because the payload is typed as the base IExtensible, one event id carries every response
    /// type, and listeners must test the concrete type before using it.
    /// </summary>
    static void TriggerServerRespNtf(ProtoBuf.IExtensible resp)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<ProtoBuf.IExtensible>(EventID.ReceiveServerRespNtf, resp));
    }


    /// <summary>
    /// Typed entry point for the client action response; it only broadcasts the message through
    /// TriggerServerRespNtf.
    /// </summary>
    public static void Process_s2c_client_action__response(s2c_client_action__response resp)
    {
        TriggerServerRespNtf(resp);
    }


    public static void s2c_client_action__response(byte[] msg)
    {
        var message = Serialize.Gamelogic_Deserialize<s2c_client_action__response>(msg);
        Process_s2c_client_action__response(message);
    }
    /// <summary>
    /// Groups the kingdom-map handlers. They share the LandBuildingInfo cache in DataMgr and the
    /// scene objects in KindomSceneMgr, which are looked up by the same grid position.
    /// </summary>
    public static class ProtoKingdomMgr
    {
        /// <summary>
        /// One-shot flags keyed by grid position. s2c_move_self_castle_notify sets an entry to true
        /// before travelling to the new spot. SetPInfo_PLayerCastle copies the value into
        /// PointInfo.ShowMoveCastleEffect the next time a castle is stored there and removes the
        /// entry. The dictionary is static and has no locking, so it is only meant for the thread
        /// that runs these handlers.
        /// </summary>
        public static Dictionary<Vctor2, bool> MMoveCastleType = new Dictionary<Vctor2, bool>();
        /// <summary>
        /// Bulk-loads a list of map points into LandBuildingInfo without creating scene objects.
        /// The enter and move map responses use it and then build the scene from the cache with
        /// InitWildMapInfo. Point types not listed in the switch are skipped silently.
        /// </summary>
        private static void ProcessSetManyPointInfo(ManyPointInfo manys)
        {
            var lists = manys.map_info;

            for (var i = 0; i < lists.Count; i++)
            {
                var info = lists[i];
                // Each entry carries its payload in the field that matches Ptype, so only that one
                // field is read for a given entry.
                switch (info.Ptype)
                {
                case PointType.type_playercastle:
                    SetPInfo_PLayerCastle(info.castle_info);
                    break;
                case PointType.type_guildcastle:
                    SetPInfo_Guildcastle(info.league_castle);
                    break;
                case PointType.type_tribecastle:
                    SetPInfo_Tribecastle(info.tribe_castle_info);
                    break;
                case PointType.type_monster:
                    SetPInfo_monster(info.monster_info);
                    break;
                case PointType.type_resourcepoint:
                    Set_ResourceInfo(info.resource_info);
                    break;
                case PointType.type_march:
                    // Marches are not stored in LandBuildingInfo; they go into the march data
                    // through NetUsefulTool.CopyAndAddMarchInfo.
                    NetUsefulTool.CopyAndAddMarchInfo(info.march_info);
                    break;
                case PointType.type_Relic:
                    Set_RelicInfo(info.relic_info);
                    break;
                case PointType.type_MagicNet:
                    Set_MagicNetInfo(info.zone_info);
                    break;
                default:
                    break;
                }
            }
        }

        /// <summary>
        /// Incremental counterpart of ProcessSetManyPointInfo, used for new and changed map object
        /// notifications. For each point it stores the data and then creates or refreshes the
        /// matching scene object at once through the Add helpers.
        /// </summary>
        private static void ProcessAddManyPointInfo(ManyPointInfo manys)
        {
            var lists = manys.map_info;

            for (var i = 0; i < lists.Count; i++)
            {
                var info = lists[i];
                switch (info.Ptype)
                {
                case PointType.type_playercastle:
                    AddPInfo_PLayerCastle(info.castle_info);
                    break;
                case PointType.type_guildcastle:
                    AddPInfo_Guildcastle(info.league_castle);
                    break;
                case PointType.type_tribecastle:
                    AddPInfo_Tribecastle(info.tribe_castle_info);
                    break;
                case PointType.type_monster:
                    AddPInfo_monster(info.monster_info);
                    break;
                case PointType.type_resourcepoint:
                    Add_ResourceInfo(info.resource_info);
                    break;
                case PointType.type_march:
                    // Zero is passed as the city id; Add_marchInfo replaces it with the current
                    // castle id for the marches it shows in a progress bar.
                    Add_marchInfo(0, info.march_info);
                    break;
                case PointType.type_Relic:
                    Add_RelicInfo(info.relic_info);
                    break;
                case PointType.type_MagicNet:
                    Add_MagicNetInfo(info.zone_info);
                    break;
                default:
                    break;
                }
            }
        }


        // 玩家城堡
        private static void AddPInfo_PLayerCastle(CastleInfo info)
        {
            // The store must run before the scene call so that the cache already holds the new
            // castle when it is drawn.
            SetPInfo_PLayerCastle(info);
            // A positive MoveCastleType selects the overload with 3.5f and build_castle. Zero or a
            // negative value uses the position-only overload.
            if (0 < info.MoveCastleType)
            {
                KindomSceneMgr.Instance.Creat_Castle_OnMap(new Vctor2(info.gridX, info.gridY), 3.5f, Kindom_Build_Type.build_castle);
            }
            else
            {
                KindomSceneMgr.Instance.Creat_Castle_OnMap(new Vctor2(info.gridX, info.gridY));
            }
        }

        // 军团城堡
        private static void AddPInfo_Guildcastle(LeagueCastleInfo info)
        {
            // The cache lookup uses the raw gridX/gridY, while the store used mapInfo.GridPos.
            // This relies on ToPointInfo setting GridPos to the same cell; if it did not, the
            // indexer would throw KeyNotFoundException.
            SetPInfo_Guildcastle(info);
            KindomSceneMgr.Instance.SetAllianceCastle(new Vctor2(info.gridX, info.gridY), DataMgr.Instance.LandBuildingInfo[new Vctor2(info.gridX, info.gridY)]);
        }

        private static void AddPInfo_Tribecastle(TribecastleInfo info)
        {
            SetPInfo_Tribecastle(info);
            // Stores first and then draws the barbarian camp from the freshly cached entry.
            // SetPInfo_Tribecastle may also have updated the fire effect on a land object that
            // already exists.
            KindomSceneMgr.Instance.Set_Kingdom_Barbarian(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[new Vctor2(info.gridX, info.gridY)]);
        }

        private static void AddPInfo_monster(MonsterInfo info)
        {
            SetPInfo_monster(info);
            // The monster picture takes its level, id and both life values straight from the
            // message, not from the cached PointInfo. The id is narrowed to int.
            KindomSceneMgr.Instance.SetMonsterPic(info.gridX, info.gridY, info.monsterLevel, (int)info.id, info.total_life, info.cur_life, false);
        }

        private static void Add_ResourceInfo(ResourceInfo info)
        {
            var pos = new Vctor2(info.gridX, info.gridY);
            // Special case: the cell is already cached as a monster point and already has a land
            // object in m_Kland_Dic. The four checks run left to right, so the null check guards
            // the later dictionary reads.
            if (null != DataMgr.Instance.LandBuildingInfo && DataMgr.Instance.LandBuildingInfo.ContainsKey(pos) && DataMgr.Instance.LandBuildingInfo[pos].Ptype == PointType.type_monster && KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(pos))
            {
                // In that case the resource data is pushed into the existing land object, and the
                // cached entry stays the monster point; the cache is not overwritten.
                KindomSceneMgr.Instance.m_Kland_Dic[pos].UpdateResourceInfo(info);
            }
            else
            {
                // Otherwise the resource replaces whatever was cached at that cell and is drawn as
                // a resource tile from the new entry.
                Set_ResourceInfo(info);
                KindomSceneMgr.Instance.Set_Kingdom_Res(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[pos]);
            }
        }

        private static void Add_RelicInfo(RelicInfo info)
        {
            Set_RelicInfo(info);
            // Same store-then-draw order as the other Add helpers; the scene reads the relic entry
            // that was just written.
            KindomSceneMgr.Instance.SetRelicBuild(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[new Vctor2(info.gridX, info.gridY)]);
        }

        private static void Add_MagicNetInfo(ZoneInfo info)
        {
            Set_MagicNetInfo(info);
            KindomSceneMgr.Instance.SetMagicNetBuild(info.gridX, info.gridY, DataMgr.Instance.LandBuildingInfo[new Vctor2(info.gridX, info.gridY)]);
        }

        /// <summary>
        /// Adds the march to the march data and draws its outgoing path. Only for a march of the
        /// local user whose type is league_pallcity or pallcity does it go on to bind the march to
        /// a free progress bar of the current castle.
        /// </summary>
        private static void Add_marchInfo(int cityid, MarchInfo info)
        {
            NetUsefulTool.CopyAndAddMarchInfo(info);
            KindomSceneMgr.Instance.CreateMarchGoMapView(info);

            if (DataMgr.Instance.UserData.UserId == info.userID)
            {
                if ((march_Type)info.Mtype == march_Type.league_pallcity || (march_Type)info.Mtype == march_Type.pallcity)
                {
                    // The passed cityid is discarded here and replaced with DataMgr.CCastleGuid.
                    // When that id is 0 or negative, no bar is looked up.
                    cityid = DataMgr.CCastleGuid;
                    if (cityid > 0)
                    {
                        // A separate marchinfo is built from the protocol MarchInfo because
                        // progress bars work with marchinfo, not with the raw message.
                        marchinfo Arrayinfo = new marchinfo(info);
                        MarchBar bar = DataMgr.Instance.GetFreeMarchBar(cityid, Arrayinfo.marchID);
                        if (null == bar)
                        {
                            Log.ETag("progressbar", "cannot found marchbar,marchId:{0}", info.march_id);
                        }
                        else
                        {
                            // When ShowInBar is false the bar is left unchanged and no AddArry
                            // event is raised, although a free bar was found.
                            if(Arrayinfo.ShowInBar)
                            {                                
                                bar.SetMarchInfo(Arrayinfo);
                                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventID.AddArry, bar));
                            }
                        }
                    }
                }
            }
        }

        // 加载玩家城堡
        private static void SetPInfo_PLayerCastle(CastleInfo info)
        {
            // If the conversion fails, the method logs and returns before anything is stored, so
            // the cell keeps whatever it held before.
            PointInfo mapInfo = info.ToPointInfo();
            if (mapInfo == null)
            {
                Log.ETag("map", "info ToPointInfo error");
                return;
            }
            // CurCastleInfo
            if ((int)info.userID == DataMgr.Instance.UserData.UserId && info.castle_id == DataMgr.CCastleGuid)
            {
                var castleInfo = DataMgr.CurCastleInfo;
                if (castleInfo != null)
                {
                    // Copies king id, grid position, last defence time and last march type from
                    // the map data into CurCastleInfo, so the current-castle record follows what
                    // the map reports.
                    castleInfo.KingID = mapInfo.kingid;
                    castleInfo.Pos = mapInfo.GridPos;
                    castleInfo.LastDefenseTime = mapInfo.time_last_defence;
                    castleInfo.LastMarchType = mapInfo.last_march_type;

                }
                else
                {
                    Log.ETag("map", "curCastle is null");
                }
            }
            var gridPos = mapInfo.GridPos;

            // Consumes the one-shot move flag. Because the entry is removed, only the first store
            // after a move shows the effect, and later refreshes of the same cell keep the default
            // value.
            if (MMoveCastleType.ContainsKey(gridPos))
            {
                mapInfo.ShowMoveCastleEffect = MMoveCastleType[gridPos];
                MMoveCastleType.Remove(gridPos);
            }
            // Plain indexer assignment, so a castle replaces any earlier point cached at the same
            // cell.
            DataMgr.Instance.LandBuildingInfo[gridPos] = mapInfo;
        }


        private static void SetPInfo_Guildcastle(LeagueCastleInfo info)
        {
            // Guild castle conversion has no null check, unlike the player castle path, so the
            // result of ToPointInfo is used directly.
            var mapInfo = info.ToPointInfo();
            var gridPos = mapInfo.GridPos;
            DataMgr.Instance.LandBuildingInfo[gridPos] = mapInfo;
        }
        private static void SetPInfo_Tribecastle(TribecastleInfo info)
        {
            var mapInfo = info.ToPointInfo();
            var gridPos = mapInfo.GridPos;
            // The store happens first. The effect update below runs only when a land object
            // already exists for the cell.
            DataMgr.Instance.LandBuildingInfo[gridPos] = mapInfo;

            if (KindomSceneMgr.Instance.m_Kland_Dic.ContainsKey(gridPos) && KindomSceneMgr.Instance.m_Kland_Dic[gridPos] != null)
            {
                // m_state 1 adds the "BuildEffect_ManzhuCreate" burning effect. Any other state
                // removes the fire at once, so a state change always ends in exactly one of these
                // two calls.
                if (mapInfo.m_state == 1)
                {
                    KindomSceneMgr.Instance.Add_FireBurning_Effect(KindomSceneMgr.Instance.m_Kland_Dic[gridPos], 0, "BuildEffect_ManzhuCreate");
                }
                else
                {
                    KindomSceneMgr.Instance.m_Kland_Dic[gridPos].Delete_Fire_Now();
                }
            }
        }

        /// <summary>
        /// 加载野怪信息
        /// </summary>
        /// <param name="info"></param>
        private static void SetPInfo_monster(MonsterInfo info)
        {
            // Overwrites the cell with the monster point. No scene object is touched here;
            // AddPInfo_monster draws it afterwards when needed.
            var mapInfo = info.ToPointInfo();
            var gridPos = mapInfo.GridPos;
            DataMgr.Instance.LandBuildingInfo[gridPos] = mapInfo;
        }

        /// <summary>
        /// 资源类型
        /// </summary>
        public static void Set_ResourceInfo(ResourceInfo info)
        {
            // Public, unlike the other setters. It replaces the cell unconditionally, while
            // Add_ResourceInfo skips this call for monster cells that already have a land object.
            var mapInfo = info.ToPointInfo();
            var gridPos = mapInfo.GridPos;
            DataMgr.Instance.LandBuildingInfo[gridPos] = mapInfo;
        }

        /// <summary>
        /// 遗迹类型
        /// </summary>
        private static void Set_RelicInfo(RelicInfo info)
        {
            var mapInfo = info.ToPointInfo();
            var gridPos = mapInfo.GridPos;
            DataMgr.Instance.LandBuildingInfo[gridPos] = mapInfo;
        }

        /// <summary>
        /// 磁网太阳井
        /// </summary>
        private static void Set_MagicNetInfo(ZoneInfo info)
        {
            // Stores the zone point. AddManyPoint uses it before SetMagicNetBuild, while the
            // disappear notify has no MagicNet case.
            var mapInfo = info.ToPointInfo();
            var gridPos = mapInfo.GridPos;
            DataMgr.Instance.LandBuildingInfo[gridPos] = mapInfo;
        }

        // 进入地图
        public static void EnterMapInfoResponse(byte[] msg, Vctor2 pos)
        {
            // Unlike MoveMapInfoResponse, this response does not clear LandBuildingInfo first, so
            // the new points are added to or overwrite the existing cache.
            var resp = Serialize.Gamelogic_Deserialize<s2c_enter_map_response>(msg);
            if (resp.ErrCode == 0)
            {
                // Add_Vctor records the requested position only on success. A failed request shows
                // the error, but the code after the branch still runs.
                KindomSceneMgr.Instance.Add_Vctor(pos);
                ProcessSetManyPointInfo(resp.map_info);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, resp.ErrCode);
            }

            // During a guide drama the map is not rebuilt. If the network state is Error, the
            // method returns early, skips the guide UI event and leaves UpdateMapInfoTimeTag
            // unchanged.
            if (GuideDramaMgr.IsGuideDramaing)
            {
                if (NetMgr.Instance.State == NetWorkState.Error)
                {
                    return;
                }
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.OpenGuideSelectUI, true));
            }
            else
            {
                // Outside a guide drama the wild map scene is built from the cache that was filled
                // just above.
                KindomSceneMgr.Instance.InitWildMapInfo();
            }
            // Time.time is Unity's seconds since startup, so the tag marks when the map data was
            // last received in that clock.
            DataMgr.Instance.UpdateMapInfoTimeTag = Time.time;
        }

        // 点击按钮进入城堡
        public static void MoveMapInfoResponse(byte[] msg, Vctor2 pos)
        {
            // The request block is closed and any running wild-map build is stopped before the
            // cache is cleared, so the build does not keep reading the old points.
            UIMgr.Instance.CloseReqBlock();
            KindomSceneMgr.Instance.Stop_InitWildMap();
            // The cache is cleared before the message is even decoded. A failed move therefore
            // leaves LandBuildingInfo empty while the error dialog shows.
            DataMgr.Instance.LandBuildingInfo.Clear();
            var resp = Serialize.Gamelogic_Deserialize<s2c_move_map_response>(msg);
            if (resp.ErrCode == 0)
            {
                KindomSceneMgr.Instance.Add_Vctor(pos);
                ProcessSetManyPointInfo(resp.map_info);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, resp.ErrCode);
            }
            // There is no network-state check here, unlike EnterMapInfoResponse, and no guide UI
            // event; during a guide drama only the scene rebuild is skipped.
            if (!GuideDramaMgr.IsGuideDramaing)
            {
                KindomSceneMgr.Instance.InitWildMapInfo();
            }
            DataMgr.Instance.UpdateMapInfoTimeTag = Time.time;
        }

        /// <summary>
        /// 离开地图
        /// </summary>
        public static void LeaveMapInfoResponse(byte[] bytes)
        {
            // The leave result only drives logging and error echo. No map data or scene objects
            // are cleared here.
            var message = Serialize.Gamelogic_Deserialize<s2c_leave_map_response>(bytes);
            if (0 == message.ErrCode)
            {
                Log.I("map", "LeaveMapInfoResponse suc");
            }
            else
            {
                Log.ETag("map", "LeaveMapInfoResponse fail");
                // Failures use EchoErrorMsg rather than the modal server error dialog used by most
                // handlers in this class.
                UIMgr.Instance.EchoErrorMsg(message.ErrCode);
            }
        }

        ///行军返回
        public static void RespGoonMarch(byte[] msg)
        {
            // The castle id is reset, the request block is closed and the march prepare page is
            // closed before the result is checked, so this happens on success and on failure
            // alike.
            DataMgr.CastleId = -1;
            UIMgr.Instance.CloseReqBlock();
            UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
            s2c_goon_march_Response response = Serialize.Gamelogic_Deserialize<s2c_goon_march_Response>(msg);

            if (response.error_id == 0)
            {
                MarchInfo info = response.marching_info;
                Log.D("src:({0},{1}),target:({2},{3}),type:{4}",
                      info.sourceX, info.sourceY,
                      info.TargetX, info.TargetY,
                      info.Mtype.ToString()
                     );
                
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.OnMarchGo, true));
                // Two marchinfo objects are built from the same MarchInfo. Arrayinfo is
                // speed-converted, registered and used for the scene and camp cleanup, while tinfo
                // is only used for Follow_Army.
                marchinfo Arrayinfo = new marchinfo(info);
                //行军界面、
                if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
                {
                    UIUsefulTool.ConvertMarchSpeedInfo(Arrayinfo);
                    DataMgr.Instance.AddmarchInfoDictionary(Arrayinfo);
                    //大地图行军
                    KindomSceneMgr.Instance.CreateMarchGoMapView(Arrayinfo.marchID);
                }

                marchinfo tinfo = new marchinfo(info);
                // A league_army_hire march changes the alliance barracks donation state, so the
                // client-side donation view is updated right away.
                if (Arrayinfo.MType == march_Type.league_army_hire)
                {
                    AllianceBarracksData.Instance.Client_Update_Donate();
                }

                NetUsefulTool.Follow_Army(tinfo.marchID, tinfo.MType);
                Utils.BattleGuide();
                // Asks the server again for the army and trap data of every city, since the
                // departing troops have changed those counts.
                reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
                // Raises the waiting build/complete event with the march type as an int, so
                // waiters for a march response of this type can continue.
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)s2cType.march, (int)Arrayinfo.MType);

                // 扣除驻扎数据
                KindomSceneMgr.Instance.Remove_camp_bymarchid(Arrayinfo.Source, Arrayinfo.marchID);
                // After the march leaves, both the camp entry and the resource tag are removed
                // from the source cell for this march id. Send_March_Response does not do this
                // cleanup.
                KindomSceneMgr.Instance.Remove_Res_Tag(Arrayinfo.Source, Arrayinfo.marchID);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);

                // 当兵营不足，消息更新兵营信息
                if (response.error_id == (int)ErrorCode.ERR_ARMY_NOT_ENOUGH)
                {
                    // After the dialog, requests barracks data with Barracks_Update_Donate as the
                    // callback, so the donation view is refreshed when that data arrives.
                    AllianceBarracksData.Instance.Send_Barracks_Request(new NetCall(AllianceBarracksData.Instance.Barracks_Update_Donate));
                }
            }
        }

        /// <summary>
        /// Only raises events. The stored collection list is not changed here and is expected to be
        /// updated by the AddCollect and RemoveCollect listeners.
        /// </summary>
        public static void CollectInfoSendSuccess(byte[] msg)
        {
            UIMgr.Instance.CloseReqBlock();
            s2c_Op_CollectType_Response response = Serialize.Gamelogic_Deserialize<s2c_Op_CollectType_Response>(msg);
            if (response.error_id == 0)
            {
                // An op of 1 means add. Any other op value, not only a specific remove code, is
                // treated as a removal.
                if (response.op == 1)        //add
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.AddCollect, (int)response.info.ID));
                }
                else    //remove
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.RemoveCollect, (int)response.info.ID));
                }
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
            }
        }

        /// <summary>
        /// 收藏数据
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="needResrsh">若是为true则刷新星标里面的内容</param>
        public static void MapCollectInfo_Response(byte[] msg, bool needResrsh)
        {
            UIMgr.Instance.CloseReqBlock();
            s2c_Get_CollectType_Response response = Serialize.Gamelogic_Deserialize<s2c_Get_CollectType_Response>(msg);
            DataMgr.Instance.CollListInfo.Clear();
            for (int i = 0; i < response.c_info.Count; i++)
            {
                CollInfo CInfo = new CollInfo
                {
                    ID = (int)response.c_info[i].ID,
                    kingid = (int)response.c_info[i].kingid,
                    PosId = new Vctor2(response.c_info[i].xID, response.c_info[i].yID),
                    cName = response.c_info[i].cName
                };
                // Builds the display string. For example, kingid 3 at (120, 45) gives "K:3 X:120
                // Y:45".
                CInfo.cPos = string.Format("K:{0} X:{1} Y:{2}", CInfo.kingid, CInfo.PosId.x, CInfo.PosId.y);
                CInfo.cType = (CollectType)response.c_info[i].cType;

                // A duplicate ID is logged as an error, and the later entry replaces the earlier
                // one, so the last occurrence in the message wins.
                if (!DataMgr.Instance.CollListInfo.ContainsKey(CInfo.ID))
                {
                    DataMgr.Instance.CollListInfo.Add(CInfo.ID, CInfo);
                }
                else
                {
                    Log.E("========收藏信息ID重复，请检查数据！========");
                    DataMgr.Instance.CollListInfo[CInfo.ID] = CInfo;
                }
            }
            // The UpdateCollect event, sent with a dummy 0, is raised only when the caller asks
            // for a refresh; otherwise the data changes silently.
            if (needResrsh)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.UpdateCollect, 0));
            }
        }

        public static void Get_Map_Area_Info_Response(byte[] msg)
        {
            UIMgr.Instance.CloseReqBlock();
            s2c_get_map_area_info_response response = Serialize.Gamelogic_Deserialize<s2c_get_map_area_info_response>(msg);
            // The full response is logged as JSON under the netdebug tag before the error code is
            // checked.
            Log.DTag("netdebug", "s2c_get_map_area_info_response:{0}", response.ToJson());
            if (response.error == 0)
            {
                // Copies each area into a Kingdom_Area_Info in server order, narrowing area_id and
                // league_id to int, and hands the list to the thumbnail manager.
                List<Kingdom_Area_Info> Dic_result = new List<Kingdom_Area_Info>();
                for (int i = 0; i < response.area_list.Count; i++)
                {
                    Kingdom_Area_Info ainfo = new Kingdom_Area_Info
                    {
                        area_id = (int)response.area_list[i].area_id,
                        league_id = (int)response.area_list[i].league_id,
                        league_name = response.area_list[i].league_name,
                        league_tag = response.area_list[i].league_tag,
                        color = response.area_list[i].color,

                    };

                    Dic_result.Add(ainfo);
                }
                ThumbnailMgr.Instance.Init_Area_Info(Dic_result);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, response.error);
            }
        }
        /// <summary>
        /// 获取土地颜色协议返回
        /// </summary>
        public static void league_coord_response(byte[] msg)
        {
            UIMgr.Instance.CloseReqBlock();
            var response = Serialize.Gamelogic_Deserialize<s2c_league_coord_response>(msg);
            if (response.error_code == 0)
            {
                // Each coordinate becomes a league_coord_data with the leaguer type and the grid
                // cell. An empty list is still dispatched, so listeners get an empty update.
                List<league_coord_data> Dic_result = new List<league_coord_data>();
                for (int i = 0; i < response.coord_list.Count; i++)
                {
                    var coord = new league_coord_data
                    {
                        league_type = response.coord_list[i].leaguer_type,
                        posx = response.coord_list[i].grid_x,
                        posy = response.coord_list[i].grid_y
                    };

                    Dic_result.Add(coord);
                }
                EventMgr.Instance.DispatchEvent(new CoreEvent<List<league_coord_data>>(EventID.update_land_color, Dic_result));
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
            }
        }

        /// <summary>
        /// type picks the page opened for barbarian camps: 0 opens the attack page and 1 opens the
        /// hire page. Any other value opens nothing. Monsters always open the attack page, whatever
        /// the value of type.
        /// </summary>
        public static void Resource_detail_info_response(byte[] msg, int type)
        {
            UIMgr.Instance.CloseReqBlock();
            s2c_mappoint_detail_response response = Serialize.Gamelogic_Deserialize<s2c_mappoint_detail_response>(msg);
            switch ((PointType)response.ptype)
            {
            case PointType.type_resourcepoint:
                var ResPos = new Vctor2(response.target_grid_x, response.target_grid_y);
                // Resource detail only patches the cell already in the cache. A cell that is not
                // loaded is logged and no event is sent.
                if (DataMgr.Instance.LandBuildingInfo.ContainsKey(ResPos))
                {
                    DataMgr.Instance.LandBuildingInfo[ResPos].res_army_count = response.resDetail.resDetail.baesInfo.rescount;
                    DataMgr.Instance.LandBuildingInfo[ResPos].res_speed = response.resDetail.resDetail.speed;
                    DataMgr.Instance.LandBuildingInfo[ResPos].res_lefttime = response.resDetail.resDetail.left_time;
                    // The patched cached entry itself is dispatched under MONSTER_MZU_DETIAL_RESP,
                    // so listeners see the same object that is stored in LandBuildingInfo.
                    EventMgr.Instance.DispatchEvent(new CoreEvent<PointInfo>(EventID.MONSTER_MZU_DETIAL_RESP, DataMgr.Instance.LandBuildingInfo[ResPos]));
                }
                else
                {
                    Log.E("目标地格不存在{0}  {1}", response.target_grid_x, response.target_grid_y);
                }
                break;
            case PointType.type_tribecastle://蛮族
                var info = new Mter_MZu_DetialInfo();
                info.id = (int)response.resDetail.tribeDetail.tribeID;
                info.level = response.resDetail.tribeDetail.tribeLevel;
                info.Total_Army = response.resDetail.tribeDetail.fight.total;
                // Checks whether the new detail object already holds an Army_Info and creates one
                // only if it does not, before writing the army id and remaining count.
                if (info.Ainfo == null)
                {
                    info.Ainfo = new Army_Info();
                }

                info.Ainfo.AID = (int)response.resDetail.tribeDetail.aid;
                info.Ainfo.ACount = response.resDetail.tribeDetail.fight.left;
                info.Mercenary_Count = response.resDetail.tribeDetail.sell.left;
                // Rinfo is created only when it is still null. If the constructor already supplies
                // one, the server's resource id and remaining amount are not written into it.
                if (info.Rinfo == null)
                {
                    info.Rinfo = new Resinfo((int)response.resDetail.tribeDetail.resID, response.resDetail.tribeDetail.res.left);
                }

                info.Total_Res = response.resDetail.tribeDetail.res.total;
                var tempPos = new Vctor2(response.target_grid_x, response.target_grid_y);
                // Relic id and level come from the cached cell when it exists; otherwise they keep
                // their default values.
                if (DataMgr.Instance.LandBuildingInfo.ContainsKey(tempPos))
                {
                    info.m_Relic_id = DataMgr.Instance.LandBuildingInfo[tempPos].m_Relic_id;
                    info.m_Relic_Level = DataMgr.Instance.LandBuildingInfo[tempPos].m_Relic_Level;
                }

                info.m_leftTime = response.resDetail.tribeDetail.left_time;
                // Stores the local Time.time next to m_leftTime, pairing the server's remaining
                // time with the client clock at the moment of arrival.
                info.gameruntime = Time.time;

                if (type == 0)
                {
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_March_Attack_Monster, info);
                }
                else if (type == 1)
                {
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Employbarbarian, info);
                }
                break;
            case PointType.type_monster://怪物
                var info1 = new Mter_MZu_DetialInfo();
                info1.id = (int)response.resDetail.monsterDetail.id;
                info1.level = response.resDetail.monsterDetail.monsterLevel;

                info1.m_leftTime = response.resDetail.monsterDetail.left_time;
                info1.cur_Monster_blood = response.resDetail.monsterDetail.cur_life;
                info1.total_Monster_blood = response.resDetail.monsterDetail.total_life;
                info1.gameruntime = Time.time;
                UIMgr.Instance.OpenWithObj(EUIPage.UI_March_Attack_Monster, info1);
                break;
            case PointType.type_Relic:
                // A relic with no carrier information opens no popup; the method returns at once.
                if (response.resDetail.relicDetail.carry_info == null)
                {
                    return;
                }
                JsonTool jsontool = new JsonTool(response.resDetail.relicDetail.carry_info.player_name);
                int pvip = 0;
                // The player name may be a JSON object. When JsonTool reports the new format, the
                // name and vip_level are taken from it and the name field is replaced; otherwise
                // vipLv stays 0.
                if (jsontool.GetIsNew())
                {
                    response.resDetail.relicDetail.carry_info.player_name = jsontool.GetJsonValue("name").ToString();
                    // int.Parse throws FormatException if vip_level is not integer text.
                    pvip = int.Parse(jsontool.GetJsonValue("vip_level").ToString());
                }
                Hand_Holy_Info HHI = new Hand_Holy_Info();
                HHI.Relic_Type_id = response.resDetail.relicDetail.base_info.relic_id;
                HHI.Relic_level = response.resDetail.relicDetail.base_info.relic_level;
                HHI.player_icon_id = response.resDetail.relicDetail.carry_info.player_icon;
                HHI.player_level = response.resDetail.relicDetail.carry_info.player_level;
                HHI.palyer_strength = response.resDetail.relicDetail.carry_info.player_power;
                HHI.palyer_name = response.resDetail.relicDetail.carry_info.player_name;
                HHI.vipLv = pvip;
                HHI.league_tag = response.resDetail.relicDetail.carry_info.league_tag;
                HHI.left_time = response.resDetail.relicDetail.carry_info.left_time;
                HHI.total_time = response.resDetail.relicDetail.carry_info.tatol_time;
                HHI.hand_speed = response.resDetail.relicDetail.carry_info.hand_speed;
                HHI.cur_num = response.resDetail.relicDetail.base_info.cur_carry;
                HHI.total_num = response.resDetail.relicDetail.base_info.total_carry;

                // m_Type is 1 when the carrier is the local user or in the user's league, and 2
                // for anyone else.
                if ((int)response.resDetail.relicDetail.carry_info.player_id == DataMgr.Instance.UserData.UserId ||
                    DataMgr.Instance.Leagueid_Is_My(response.resDetail.relicDetail.carry_info.league_id))
                {
                    HHI.m_Type = 1;
                }
                else
                {
                    HHI.m_Type = 2;
                }
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Holy_handlingPOP, HHI);

                break;
            default:
                break;
            }
        }

        public static void ReturnmarchResponse(byte[] msg)
        {
            UIMgr.Instance.CloseReqBlock();
            s2c_marching_return_response response = Serialize.Gamelogic_Deserialize<s2c_marching_return_response>(msg);
            if (response.error_code == 0)
            {
                marchinfo marchinfo = new marchinfo(response.marching_info);
                // Looks up the bar that already holds this march by castle id and march id, rather
                // than taking a free one, because the march is returning.
                MarchBar marchBar = DataMgr.Instance.GetCitymarchBarInfoByID((int)response.castle_id, (int)response.marching_info.march_id);
                if (null == marchBar)
                {
                    Log.ETag("progressbar", "cannot found free marchbar");
                }
                else
                {                    
                    // When ShowInBar is false the bar keeps its old march info and no AddArry
                    // event is sent.
                    if(marchinfo.ShowInBar)
                    {
                        marchBar.SetMarchInfo(marchinfo);
                        EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventID.AddArry, marchBar));
                    }                    
                }
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
            }
        }

        /// <summary>
        /// 将地图上的行军队列变成回城状态
        /// </summary>
        /// <param name="info"></param>
        /// <param name="isAttacked">是否被打了回城</param>
        public static void SetmarchToBackState(MarchInfo info, bool isAttacked)
        {
            //目标
            if (DataMgr.Instance.marchingInfoDictionary.ContainsKey((int)info.march_id))
            {
                NetUsefulTool.CopyAndAddMarchInfo(info);
                // isAttacked is passed on to the return-path view, so it can show a return forced
                // by an attack differently from a normal recall.
                KindomSceneMgr.Instance.CreateMarchBackMapView((int)info.march_id, isAttacked);
            }
            else
            {
                Log.ETag("march", "找不到行军队列,marchID:{0}", info.march_id);
            }
        }

        public static void Send_March_Response(byte[] msg, marchinfo arg)
        {
            // Same reset as RespGoonMarch: the castle id, request block and march prepare page are
            // cleared before the result is checked.
            DataMgr.CastleId = -1;
            UIMgr.Instance.CloseReqBlock();
            UIMgr.Instance.Close(EUIPage.UI_marchPrepare);
            c2s_march_response response = Serialize.Gamelogic_Deserialize<c2s_march_response>(msg);
            if (response.error_code == 0)
            {
                // The marchinfo is built from the response, then the kingdom, hero, target and
                // march type are taken from the request-side arg.
                var marchInfo = new marchinfo(response)
                {
                    Kingdom_id = arg.Kingdom_id,
                    HeroID = arg.HeroID,
                    Target = arg.Target,
                    MType = arg.MType
                };
                if (null != arg.Alist)
                {
                    // New lists are created and filled from arg, so later changes to arg's lists
                    // do not change the registered march. The items themselves are shared, not
                    // cloned.
                    marchInfo.Alist = new List<Army_Info>();
                    marchInfo.Alist.AddRange(arg.Alist);
                }

                if (null != arg.Rlist)
                {
                    marchInfo.Rlist = new List<Collect_Res>();
                    marchInfo.Rlist.AddRange(arg.Rlist);
                }

                // Searches the whole hero group for the march hero. If several entries match, the
                // last one sets Face_id; if none match, Face_id keeps its default.
                for (int i = 0; i < HeroMgr.Instance.heroGroup.Count; i++)
                {
                    if (HeroMgr.Instance.heroGroup[i].heroID == arg.HeroID)
                    {
                        marchInfo.Face_id = HeroMgr.Instance.heroGroup[i].heroFace;
                    }
                }

                //行军界面
                if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
                {
                    DataMgr.Instance.AddmarchInfoDictionary(marchInfo);
                    //大地图行军
                    KindomSceneMgr.Instance.CreateMarchGoMapView(marchInfo.marchID);
                }

                // The bar copy is filled through Convert_BarMarchInfo, and its marchID and MType
                // are what the bar lookup and Follow_Army use below.
                var tempMarchBar = new marchinfo();
                NetUsefulTool.Convert_BarMarchInfo(marchInfo, ref tempMarchBar);
                // The bar is always taken from the current castle (CCastleGuid), not from a castle
                // named in the response.
                MarchBar marchBar = DataMgr.Instance.GetFreeMarchBar(DataMgr.CCastleGuid, tempMarchBar.marchID
                                                                    );
                if (null == marchBar)
                {
                    Log.ETag("progressbar", "cannot found free marchbar");
                }
                else
                {
                    if(tempMarchBar.ShowInBar) 
                    {

                        marchBar.SetMarchInfo(tempMarchBar);
                        EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventID.AddArry, marchBar));
                    }                    
                }
                // As in RespGoonMarch, hiring alliance troops updates the client-side donation
                // view right away.
                if (marchInfo.MType == march_Type.league_army_hire)
                {
                    AllianceBarracksData.Instance.Client_Update_Donate();
                }

                NetUsefulTool.Follow_Army(tempMarchBar.marchID, tempMarchBar.MType);
                Utils.BattleGuide();
                reserveServiceMgr.Instance.c2s_get_AllCity_army_trap_data_request();
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, (int)s2cType.march, (int)marchInfo.MType);

            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);

                // 当兵营不足，消息更新兵营信息
                if (response.error_code == (int)ErrorCode.ERR_ARMY_NOT_ENOUGH)
                {
                    AllianceBarracksData.Instance.Send_Barracks_Request(new NetCall(AllianceBarracksData.Instance.Barracks_Update_Donate));
                }
            }
        }

        public static void Get_One_Kindom_Info_Response(byte[] msg)
        {
            UIMgr.Instance.CloseReqBlock();
            s2c_get_one_kindom_info_response resp = Serialize.Gamelogic_Deserialize<s2c_get_one_kindom_info_response>(msg);

            if (resp.error == 0)
            {
                var info = new WorldMapKingdomInfo
                {
                    _id = resp.kingdom_info.kingdom_id,
                    kindom_name = resp.kingdom_info.kingdom_name,
                    king_name = resp.kingdom_info.king_name,
                    league_name = resp.kingdom_info.league_name,
                    language = resp.kingdom_info.language <= 1 ? 1 : resp.kingdom_info.language,
                    start_time = resp.kingdom_info.start_time,
                    state = resp.kingdom_info.state
                };//王国缩略图信息

                UIMgr.Instance.OpenWithObj(EUIPage.UI_Thumbnail, info);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, resp.error);
            }
        }

        /// <summary>
        /// 跨服获取单个大厅地图信息
        /// </summary>
        /// <param name="msg"></param>
        public static void Get_Kindom_Info_Response(byte[] msg)
        {
            UIMgr.Instance.CloseReqBlock();
// There is no error-code check. The kingdom dictionary is cleared and refilled from whatever list
// arrives, even an empty one.
s2c_get_kindom_info_list_response resp = Serialize.Gamelogic_Deserialize<s2c_get_kindom_info_list_response>(msg);
            WorldSceneMgr.Instance.Dic_kindom_info.Clear();
            for (int i = 0; i < resp.kingdom_list.Count; i++)
            {
               var info = new WorldMapKingdomInfo
                {
                    _id = resp.kingdom_list[i].kingdom_id,
                    kindom_name = resp.kingdom_list[i].kingdom_name,
                    king_name = resp.kingdom_list[i].king_name,
                    league_name = resp.kingdom_list[i].league_name,
                    language = resp.kingdom_list[i].language <= 1 ? 1 : resp.kingdom_list[i].language,
                    start_time = resp.kingdom_list[i].start_time,
                    state = resp.kingdom_list[i].state
                };

                // Dictionary.Add throws ArgumentException if the message holds the same kingdom_id
                // twice.
                WorldSceneMgr.Instance.Dic_kindom_info.Add(info._id, info);
            }
// The world buildings are shown only after the dictionary has been rebuilt, so Show_World_Build
// reads the new data.
WorldSceneMgr.Instance.Show_World_Build();
        }

        /// <summary>
        /// 发送出征前队列中的主人城堡信息
        /// </summary>
        /// <param name="msg"></param>
        public static void Get_Targert_Mapinfo_Response(byte[] msg)
        {

            s2c_get_targert_mapinfo_response resp = Serialize.Gamelogic_Deserialize<s2c_get_targert_mapinfo_response>(msg);
            if (resp.ErrCode == 0)
            {
                // Only a player castle is accepted. Any other point type is logged and no popup
                // opens.
                if (resp.map_info.Ptype == PointType.type_playercastle)
                {
                    // Builds the PointInfo field by field instead of through ToPointInfo.
                    // ShowMoveCastleEffect here is true only for MoveCastleType equal to 1, while
                    // AddPInfo_PLayerCastle tests for any positive value.
                    PointInfo info = new PointInfo
                    {
                        userID = (int)resp.map_info.castle_info.userID,
                        userName = resp.map_info.castle_info.userName,
                        CastleId = (int)resp.map_info.castle_info.castle_id,
                        grid_name = resp.map_info.castle_info.castle_Name,
                        League_name = resp.map_info.castle_info.leagueName,
                        league_tag = resp.map_info.castle_info.league_flag,
                        league_id = (int)resp.map_info.castle_info.league_id,
                        kingid = (int)resp.map_info.castle_info.kingID,
                        ShowMoveCastleEffect = resp.map_info.castle_info.MoveCastleType == 1,
                        gainBuff = resp.map_info.castle_info.gainBuff,
                        debuff = resp.map_info.castle_info.debuff,
                        protected_buff = resp.map_info.castle_info.protected_buff,
                        GridPos = new Vctor2(resp.map_info.castle_info.gridX, resp.map_info.castle_info.gridY),
                        Ptype = PointType.type_playercastle
                    };
                    info.SetLevel(resp.map_info.castle_info.castle_Lv);

                    // The extend field is parsed as JSON. power is read without a Contains check,
                    // while castle_face, race and head_icon are read only when present.
                    LitJson.JsonData json = LitJson.JsonMapper.ToObject(resp.map_info.castle_info.extend);
                    info.power = int.Parse(json["power"].ToString());

                    if (json.Contains("castle_face"))
                    {
                        info.ParseFace(json["castle_face"].ToJson(), info.CastleId, info.GridPos);
                    }

                    if (json.Contains("race"))
                    {
                        info.race = (RaceType)int.Parse(json["race"].ToString());
                    }
                    else
                    {
                        // A missing race becomes RaceType.none. A missing head_icon leaves
                        // headIcon at its default.
                        info.race = RaceType.none;
                    }

                    if (json.Contains("head_icon"))
                    {
                        info.headIcon = int.Parse(json["head_icon"].ToString());
                    }
                    // The result goes to CSPointInfo rather than LandBuildingInfo, and the kingdom
                    // popup opens with the argument 1. s2c_move_self_castle_notify later compares
                    // against this same CSPointInfo.
                    DataMgr.Instance.CSPointInfo = info;
                    UIMgr.Instance.OpenWithInt(EUIPage.UI_KingdomPop, 1);
                }
                else
                {
                    Log.E("返回的不是军队所属的玩家城堡的信息");
                }
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, resp.ErrCode);
            }
        }

        /// <summary>
        /// 资源交易的检查
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="name"></param>
        public static void Trade_Res_Pre_Response(byte[] msg, string name)
        {
            s2c_resource_trade_pre_response response = Serialize.Gamelogic_Deserialize<s2c_resource_trade_pre_response>(msg);
            if (response.error_code == 0)
            {
                // The UI reads these values by position: 0 tax rate, 1 maximum resources, 2 march
                // time, 3 target role, 4 target city, 5 kingdom, 6 grid x, 7 grid y, 8 march type.
                // The order must stay the same on both sides.
                List<ulong> list = new List<ulong>
                {
                    (ulong)response.city_cess,
                    (ulong)response.res_max,
                    (ulong)response.march_time,
                    response.target_role_id,
                    (ulong)response.target_city_id,
                    (ulong)response.target_kingdom,
                    (ulong)response.target_grid_x,
                    (ulong)response.target_grid_y,
                    (ulong)response.march_type
                };
                //文件名+传过来的信息
                KeyValuePair<string, List<ulong>> KV = new KeyValuePair<string, List<ulong>>(name, list);
                // The page receives the caller's name together with the value list as one
                // KeyValuePair.
                UIMgr.Instance.OpenWithObj(EUIPage.UI_TransportRes, KV);
            }
            else
            {
                UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
            }
        }

        public static void Recievenew_mapobj_notify(byte[] msg)
        {
            s2c_new_mapobj_notify response = Serialize.Gamelogic_Deserialize<s2c_new_mapobj_notify>(msg);
                // New map objects go through the incremental path, so each one is cached and drawn
                // at once.
                ProcessAddManyPointInfo(response.map_info);

        }

        /// <summary>
        /// 改变行军中的一些事件，如阻挡，召回，和加速
        /// </summary>
        public static void Update_March_Event_notify(byte[] msg)
        {
            s2c_marchinging_event_notify response = Serialize.Gamelogic_Deserialize<s2c_marchinging_event_notify>(msg);
            var minfo = response.marching_info;
            Log.I("logic",
                  "src:({0},{1}),target:({2},{3}),type:{4},event:{5}",
                  minfo.sourceX, minfo.sourceY,
                  minfo.TargetX, minfo.TargetY,
                  minfo.Mtype.ToString(),
                  response.march_event
                 );
            // The march_event value selects the action. Event values 2, 7 and anything above 8 are
            // ignored, as is 3.
            switch (response.march_event)
            {
            case 0:
                // For event 0, marches that DataMgr judges as returning are turned into the return
                // state. A clean_up march has its old entry deleted and its outgoing path drawn
                // again, and any other type goes through the generic update.
                if (DataMgr.Instance.Judge_March_Back((march_Type)response.marching_info.Mtype))
                {
                    SetmarchToBackState(response.marching_info, false);
                }
                else if ((march_Type)response.marching_info.Mtype == march_Type.clean_up)
                {
                    KindomSceneMgr.Instance.Delete_Marching_info((int)response.marching_info.march_id, response.marching_info.TargetX,
                                                                 response.marching_info.TargetY, response.marching_info.Mtype);
                    KindomSceneMgr.Instance.CreateMarchGoMapView(response.marching_info);
                }
                else
                {
                    NetUsefulTool.Update_march_event(response.marching_info, response.march_event);
                }
                break;
            case 1:
                NetUsefulTool.Update_march_event(response.marching_info, response.march_event);
                break;
            case 3:                //阻挡
                break;
            case 4:
                // A speed-up builds a new marchinfo from the message and passes it to
                // Army_speed_up; the existing bar and map records are not touched here.
                var speedinfo = new marchinfo(response.marching_info);
                DataMgr.Instance.Army_speed_up(speedinfo);
                break;
            case 5:               //非源方行军中取消
            case 6:               //非源方黄盾中取消
                NetUsefulTool.Update_march_event(response.marching_info, response.march_event);
                break;
            case 8:           //基地修改行军队列时间
                // Event 8 passes the changed march time to DataMgr through a new marchinfo.
                var Cinfo = new marchinfo(response.marching_info);
                DataMgr.Instance.Army_Time_Change(Cinfo);
                break;
            default:
                break;
            }
        }
        /// <summary>
        /// s2c_marching_return_notify              //军队收到部队返回通知 m p4207
        /// </summary>
        public static void Recievemarching_Return_notify(byte[] msg)
        {
            s2c_marching_return_notify response = Serialize.Gamelogic_Deserialize<s2c_marching_return_notify>(msg);

            // The return notify always uses isAttacked false, so it shows a normal return.
            SetmarchToBackState(response.marching_info, false);
        }

        /// <summary>
        ///  行军中被打导致的变化
        /// </summary>
        public static void Recieve_Map_Disappear_notify(byte[] msg)
        {
            s2c_marching_disappear_notify response = Serialize.Gamelogic_Deserialize<s2c_marching_disappear_notify>(msg);
            // Removes each listed point from the map view. LandBuildingInfo is not changed here,
            // and MagicNet points fall through to the default branch and stay on the map.
            var lists = response.map_info.map_info;

            for (var i = 0; i < lists.Count; i++)
            {
                var info = lists[i];
                switch (info.Ptype)
                {
                case PointType.type_playercastle:
                    // Player and guild castles are exiled through Castle_Exile rather than removed
                    // like the other building types.
                    KindomSceneMgr.Instance.Castle_Exile(new Vctor2(info.castle_info.gridX, info.castle_info.gridY));
                    break;
                case PointType.type_guildcastle:
                    KindomSceneMgr.Instance.Castle_Exile(new Vctor2(info.league_castle.gridX, info.league_castle.gridY));
                    break;
                case PointType.type_tribecastle:
                    //删除蛮族的火焰
                    var sPos = new Vctor2(info.tribe_castle_info.gridX, info.tribe_castle_info.gridY);
                    // The break effect plays only when a land object exists for the cell. The
                    // building is removed in either case.
                    if (KindomSceneMgr.Instance.m_Kland_Dic.ContainsKey(sPos) && KindomSceneMgr.Instance.m_Kland_Dic[sPos] != null)
                    {
                        KindomSceneMgr.Instance.Show_Effect_OnGrid(KindomSceneMgr.Instance.m_Kland_Dic[sPos], "FX_JDBreak");   //放特效
                    }

                    KindomSceneMgr.Instance.RemoveKingDomBuild(new Vctor2(info.tribe_castle_info.gridX, info.tribe_castle_info.gridY));
                    break;
                case PointType.type_monster:
                    KindomSceneMgr.Instance.RemoveKingDomBuild(new Vctor2(info.monster_info.gridX, info.monster_info.gridY));
                    break;
                case PointType.type_resourcepoint:
                    KindomSceneMgr.Instance.RemoveKingDomBuild(new Vctor2(info.resource_info.gridX, info.resource_info.gridY));
                    break;
                case PointType.type_march:
                    KindomSceneMgr.Instance.Delete_Marching_info((int)info.march_info.march_id, info.march_info.TargetX, info.march_info.TargetY, info.march_info.Mtype);
                    break;
                case PointType.type_Relic:
                    KindomSceneMgr.Instance.RemoveKingDomBuild(new Vctor2(info.relic_info.gridX, info.relic_info.gridY));
                    break;
                default:
                    break;
                }
            }
        }

        public static void s2c_move_out_castle_notify(byte[] msg)
        {
            s2c_move_out_castle_notify response = Serialize.Gamelogic_Deserialize<s2c_move_out_castle_notify>(msg);
            var pos = new Vctor2(response.pos.gird_x, response.pos.gird_y);
            // Removes the castle view only when the cell is cached with a non-null entry.
            // ContainsKey runs first, so the indexer cannot throw here.
            if (DataMgr.Instance.LandBuildingInfo.ContainsKey(pos) && DataMgr.Instance.LandBuildingInfo[pos] != null)
            {
                KindomSceneMgr.Instance.RemoveCastleOnMap(new Vctor2(response.pos.gird_x, response.pos.gird_y));
            }
        }
        public static void s2c_move_in_castle_notify(byte[] msg)
        {
            s2c_move_in_castle_notify response = Serialize.Gamelogic_Deserialize<s2c_move_in_castle_notify>(msg);
            // A castle_type of 0 means a player castle; any other value is handled as a guild
            // castle.
            if (0 == response.castle_type) //玩家城堡
            {
                var pos = new Vctor2(response.castle_info.gridX, response.castle_info.gridY);
                // A cell that is already cached is left alone, so an existing entry is neither
                // overwritten nor drawn twice.
                if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(pos))
                {
                    SetPInfo_PLayerCastle(response.castle_info);
                    KindomSceneMgr.Instance.Creat_Castle_OnMap(pos, 3.5f); //创建城堡打开
                }
            }
            else //军团城堡
            {
                var pos = new Vctor2(response.league_castle.gridX, response.league_castle.gridY);
                if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(pos))
                {
                    // The guild castle is stored and then drawn with the build_fortress type,
                    // whereas the player castle above uses the overload's default type.
                    SetPInfo_Guildcastle(response.league_castle);
                    KindomSceneMgr.Instance.Creat_Castle_OnMap(pos, 3.5f, Kindom_Build_Type.build_fortress);
                }
            }
        }

        public static void s2c_move_self_castle_notify(byte[] msg)
        {
            s2c_move_self_castle_notify response = Serialize.Gamelogic_Deserialize<s2c_move_self_castle_notify>(msg);
            // Starts the shared skill cooldown with the HOR_HALF id as soon as the own castle move
            // is confirmed.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.UseSkill_CommonCD, (int)EBufferSpProperty.HOR_HALF));//CDID=EBufferSpProperty.HOR_HALF 挪城缓存
            var pos = new Vctor2(response.castle_info.gridX, response.castle_info.gridY);
            // Travels to the new position only when it is not cached yet and does not match
            // CSPointInfo. The move flag is set first, so the castle stored on arrival shows the
            // move effect.
            if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(pos))
            {
                if (DataMgr.Instance.CSPointInfo == null ||
                    response.castle_info.gridX != DataMgr.Instance.CSPointInfo.GridPos.x ||
                    response.castle_info.gridY != DataMgr.Instance.CSPointInfo.GridPos.y)
                {
                    MMoveCastleType[pos] = true;
                    UnityEngineExtends.Click_Btn_GotoTar((int)response.castle_info.kingID, new Vctor2(response.castle_info.gridX, response.castle_info.gridY), false);
                }
            }
            // Do_Cancel_Btn is dispatched in every case, whether or not the camera travelled.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.Do_Cancel_Btn, 0));
        }

        public static void s2c_change_mapobj_Notify(byte[] msg)
        {
            var response = Serialize.Gamelogic_Deserialize<s2c_change_mapobj_notify>(msg);
            // Changed map objects use the same incremental path as new ones. The Set helpers
            // overwrite each cached entry, and the Add helpers draw it again.
            ProcessAddManyPointInfo(response.map_info);
        }
    }
}
