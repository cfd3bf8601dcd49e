/*
 * Frames game network messages and routes received ones to the code that handles them. The
 * three-argument constructor builds an outgoing packet: it sizes the frame and calls PacketPack.
 * PacketPack puts a ten-byte header in front of the body and one trailing byte after it. The
 * header is five little-endian 16-bit fields: total size, protocol id, flags, module id and body
 * length. The PacketHeadUnpack overloads read that header through the private cursor p and then
 * either allocate or copy the body. Notify_byServer picks a handler by protocolID and handles ids
 * 1 to 3 itself, with retry helpers that share the static _connectCount across every instance.
 */
using System.Collections.Generic;
using System.Text;
using proto.new_message;

public class MessagePacket
{
    /// <summary>
    /// Whole frame length in bytes, header and trailing byte included, so a packed frame has body
    /// length plus 11.
    /// </summary>
    public int bufferSize;//封包大小
    /// <summary>
    /// Read as an unsigned 16-bit value, so it ranges from 0 to 65535; Notify_byServer handles ids
    /// 1, 2 and 3 itself rather than passing them to a manager.
    /// </summary>
    public int protocolID;//协议号
    /// <summary>
    /// Copied as it stands from a read header; PacketPack writes whatever value it holds, which is
    /// 0 unless something sets it.
    /// </summary>
    public ushort nFlags;//回包要带回去的
    public ushort nModuleId;//校验用
    /// <summary>
    /// Set from the header's last field; PacketHeadUnpack2 adds one to it so that it also counts
    /// the trailing byte.
    /// </summary>
    public int bodyLength;//包体大小
    /// <summary>
    /// Read cursor for GetArr: it starts at 0 and moves forward two bytes per header field.
    /// CreateBuffer and the unpack methods never reset it, so each read continues from where the
    /// last one stopped.
    /// </summary>
    int p;//读数组下标
    /// <summary>
    /// Appended as the last byte of every frame PacketPack builds; nothing in this class assigns
    /// it, so it stays 0.
    /// </summary>
    byte b1 = 0;//尾包,备用
    /// <summary>
    /// Set to 0 by CreateBuffer each time a fresh body array is allocated.
    /// </summary>
    public int bufferPoint;//未解包之前字节数组下标
    /// <summary>
    /// Holds different content at different stages: the raw received frame before unpacking, the
    /// body after PacketHeadUnpack(byte[]), or the whole packed frame after PacketPack.
    /// </summary>
    public byte[] buffer;
    //回调
    public NetCall callBack;

    public MessagePacket(int bs)
    {
        // Only allocates a zero-filled array of bs bytes and sets bufferPoint to 0; nothing is
        // framed or parsed here.
        CreateBuffer(bs);
    }

    public MessagePacket(int proid, byte[] messagebody)
    {
        // Keeps the body without framing: bufferSize stays 0 and no header is added. buffer is
        // therefore the raw body, which is what the Notify_byServer handlers deserialize.
        protocolID = proid;
        buffer = messagebody;
    }

    public MessagePacket(int proid, byte[] messagebody, NetCall nc)
    {
        // Ten header bytes plus one trailing byte. A 5-byte body gives 16, which PacketPack writes
        // into the first header field and then recomputes to the same value.
        bufferSize = messagebody.Length + 1 + 10;
        protocolID = proid;
        buffer = messagebody;
        // Must run after bufferSize and protocolID are set, because PacketPack writes them into
        // the header; afterwards buffer holds the full frame instead of the body.
        PacketPack();
        callBack = nc;
    }

    /// <summary>
    /// Static, so retry attempts are counted across every MessagePacket and shared between the
    /// login and gate retry paths; cases 2 and 3 of Notify_byServer set it back to 0.
    /// </summary>
    static int _connectCount = 0;
    /// <summary>
    /// Delays in seconds handed to the reconnect calls, picked by attempt: the first attempt waits
    /// 3, the second 6 and the third 9.
    /// </summary>
    readonly int[] _delays = { 3, 6, 9 };

    /// <summary>
    /// While fewer than three attempts have been made, schedules another login-server reconnect;
    /// otherwise resets the count and queues the choice dialog.
    /// </summary>
    private void CheckLoginServerConnect()
    {
        // When a session key is present, no retry is scheduled and the counter is left as it was.
        if (!string.IsNullOrEmpty(LoginMgr.Instance.SessionKey))
        {
            Log.DTag("net", "当前存在sessionKey:{0}", LoginMgr.Instance.SessionKey);
            return;
        }

        if (_connectCount < 3)
        {
            Log.ETag("net", "连接登录服务器失败，尝试第{0}次连接", _connectCount + 1);

            // _connectCount is below 3 here, so the modulo leaves it unchanged as the index:
            // counts 0, 1 and 2 give delays 3, 6 and 9.
            var delay = _delays[_connectCount % 3];
            // The counter goes up before the queued lambda runs; delay is captured as a local, so
            // the queued call still uses this attempt's value.
            _connectCount++;
            // On the main thread, as the dialog below is: LoginMgr's connections are replaced there.
            GameMgr.Instance.Enqueue(() => LoginMgr.Instance.ReconnectServer(delay));
        }
        else
        {
            Log.ETag("net", "连接登录服务器失败，尝试次数完毕，弹出界面让玩家选择");
            // Reset so that a later failure after the dialog starts a fresh round of three
            // retries.
            _connectCount = 0;
            GameMgr.Instance.Enqueue(() =>
            {
                UIMgr.Instance.PopupDialog(NetMgr.Instance.InteractionTimeOnCallback, I18N.T("btn_error_3"), I18N.T("btn_error_1"), I18N.T("btn_error_4"));
            });
        }
    }

    private void CheckGateServerConnect()
    {
        // Same scheme as the login path but without the session key check. Because the counter is
        // shared, earlier login attempts that were not reset count toward this limit.
        if (_connectCount < 3)
        {
            var delay = _delays[_connectCount % 3];
            Log.ETag("net", "连接Gate服务器失败，{1}秒后尝试第{0}次连接", _connectCount + 1, delay);

            _connectCount++;
            // On the main thread, as the dialog below is: LoginMgr's connections are replaced there.
            GameMgr.Instance.Enqueue(() => LoginMgr.Instance.ReconnectGameServer(delay));
        }
        else
        {
            Log.ETag("net", "连接Gate服务器失败，尝试次数完毕，弹出界面让玩家选择");
            _connectCount = 0;
            GameMgr.Instance.Enqueue(() =>
            {
                UIMgr.Instance.PopupDialog(NetMgr.Instance.InteractionTimeOnCallback, I18N.T("btn_error_3"), I18N.T("btn_error_1"), I18N.T("btn_error_4"));
            });
        }
    }
    /// <summary>
    /// 被动消息通知
    /// </summary>
    /// <param name="mp"></param>
    public void Notify_byServer(MessagePacket mp)
    {
        // Routing depends only on protocolID. Most cases pass mp.buffer, the body, to a handler
        // that deserializes it; a few deserialize it here and dispatch an event.
        switch (mp.protocolID)
        {
            case ProtoNewID.Protocol_S2C_New_Marching_Return_notify:
                S2C.ProtoKingdomMgr.Recievemarching_Return_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_ADD_New_MapObj_Notify:
                S2C.ProtoKingdomMgr.Recievenew_mapobj_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_CHANGE_MapObj_Notify:
                S2C.ProtoKingdomMgr.s2c_change_mapobj_Notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_March_Event_Notify:
                S2C.ProtoKingdomMgr.Update_March_Event_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Map_Disappear_Notify:
                S2C.ProtoKingdomMgr.Recieve_Map_Disappear_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_move_out_castle_notify:
                S2C.ProtoKingdomMgr.s2c_move_out_castle_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_move_in_castle_notify:
                S2C.ProtoKingdomMgr.s2c_move_in_castle_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_move_self_castle_notify:
                S2C.ProtoKingdomMgr.s2c_move_self_castle_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Self_Marching_TimeOut_Notify:
                NetMgr.Instance.UINetCastleMsg.Self_Marching_TimeOut_Notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Related_Event_Notify:
                {
                    EventSysteam.Raise_ServerResp(mp);
                    break;
                }
            // This id passes the whole packet to NotifyMargin, while
            // Protocol_S2C_Sign_Info_Response below passes only the body.
            case 4734:
                MarginMgr.Instance.NotifyMargin(mp);
                break;
            case ProtoNewID.Protocol_S2C_Marching_Related_Event_Notify:
                {
                    var protoObj = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_marchinging_related_event_notify>(mp.buffer);

                    // The target user id picks the branch: events aimed at the local player can
                    // only update the defense timer, and all others try to show a march progress
                    // bar.
                    if (protoObj.marching_info.targert_userID == DataMgr.Instance.UserData.UserId)
                    {
                        if (protoObj.march_event == (int)Marching_Event.Castle_Lost)
                        {
                            var marchType = protoObj.marching_info.Mtype;
                            if (marchType == (int)NetMarch_Type.Special_Scout)
                            {
                                int targetX = protoObj.marching_info.TargetX;
                                int targetY = protoObj.marching_info.TargetY;

                                var curCity = DataMgr.CurCastleInfo;
                                if (curCity == null)
                                {
                                    Log.ETag("march", "函数名:Related_MarchInfo_Notify,获取不到当前城市信息");
                                    // return leaves Notify_byServer altogether; no code follows
                                    // the switch, so it has the same effect as break.
                                    return;
                                }
                                var cityPos = curCity.Pos;
                                int cityPosX = cityPos.x;
                                int cityPosY = cityPos.y;

                                // Only a scout aimed at the current city's own coordinates counts.
                                // For example, target (120, 45) against city position (120, 45)
                                // stamps the defense time and broadcasts the remaining fire time.
                                if (targetX == cityPosX && targetY == cityPosY)
                                {
                                    curCity.LastDefenseTime = DateTimeUtil.ServerTime;
                                    EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(
                                        CoreEvType.DEFENDERTIME, curCity.LeftFireTime));
                                }
                            }
                        }
                    }
                    else
                    {
                        var marchInfo = new marchinfo(protoObj.marching_info);
                        // Without a free bar, the event is logged and dropped. With one, the bar
                        // is filled and opened only when the march is flagged to show in the bar.
                        var freeMarchBar = DataMgr.Instance.GetFreeMarchBar((int)protoObj.castle_id, marchInfo.marchID);
                        if (freeMarchBar == null)
                        {
                            Log.ETag("progressbar", "cannot found marchbar,marchId:{0}", protoObj.marching_info.march_id);
                            return;
                        }
                        if (marchInfo.ShowInBar)
                        {
                            freeMarchBar.SetMarchInfo(marchInfo);
                            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(CoreEvType.MARCH_PROGRESS_BAR_OPEN, freeMarchBar));
                        }
                    }
                }
                break;
            case ProtoNewID.Protocol_S2C_March_Arrive_Notify:
                NetMgr.Instance.UINetCastleMsg.March_Alarm_Notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_marchinginfo_response:
                NetMgr.Instance.UINetCastleMsg.Receive_marchInfo_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Recon_Time_Change_Notify:
                ReconMgr.Instance.ChangeTimeNotify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Resource_DetailInfo_Response:
                NetMgr.Instance.UINetCastleMsg.Resource_DetailInfo_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_GetEggStarInfo_Response:
                DataMgr.Instance.ProcessEggInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_EggReward_Response:
                CityEggMgr.Instance.ProcessEggReward(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Get_Ship_Trade_Info_Response:
                DataMgr.Instance.ProcessShipTradeInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_receive_ship_trade_reward_response:
                ShipTradeMgr.Instance.ProcessShipTradeReward(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_receive_military_reward_response:
                CityArmyMgr.Instance.ProcessArmyReward(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_request_get_alliance_hero_info_response:
                DataMgr.Instance.ProcessAllianceHeroInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_receive_alliance_reward_response:
                CityAllianceHeroMgr.Instance.ProcessAllianceHeroReward(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_OtherTime_Change_Notify:
                NetMgr.Instance.UINetCastleMsg.Internal_OperateTime_Change_NotifyEx(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_OfflineReward_Notify:
                DataMgr.Instance.ProcessOfflineInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_GetSmithyInfo_Response:
                DataMgr.Instance.ProcessWorkShopInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_MilitaryInfo_Response:
                TroopArmyMgr.Instance.ProcessTroopArmy(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_ProductSmithy_Response:
                WorkShopMgr.Instance.ProcessWorkShopReward(mp.buffer);
                break;
            case 4774:
                NetMgr.Instance.UIActivityManager.RespActList(mp.buffer);
                break;
            case 4778:
                NetMgr.Instance.UIActivityManager.RespActDetailInfo(mp.buffer);
                break;
            case 4770:
                NetMgr.Instance.UIActivityManager.RespFavInfo(mp.buffer);
                break;
            case 4768:
                NetMgr.Instance.UIActivityManager.RespMonthCardReward(mp.buffer);
                break;
            case 4772:
                NetMgr.Instance.UIActivityManager.RespFreeFavReward(mp.buffer);
                break;
            case 4776:
                NetMgr.Instance.UIActivityManager.RespActReward(mp.buffer);
                break;
            case 8002:
                S2C.s2c_get_casino_info_response(mp.buffer);
                break;
            case 8004:
                S2C.s2c_refresh_Casino_pass_response(mp.buffer);
                break;
            case 8006:
                S2C.s2c_casino_lottory_response(mp.buffer);
                break;
            case 8008:
                S2C.s2c_get_lottory_history_response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Refresh_Mshop_Ntf:
                {
                    // Deserialized here and broadcast straight to listeners as an event, without a
                    // manager in between.
                    var temp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_mshop_info_ntf>(mp.buffer);
                    EventMgr.Instance.DispatchEvent<s2c_mshop_info_ntf>(new CoreEvent<s2c_mshop_info_ntf>(
                            CoreEvType.CASTLE_MAGICSHOP_SHOWITEM, temp));
                }
                break;
            case ProtoNewID.Protocol_S2C_After_Battle_notify:
                {
                    var protoObj = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_After_Battle_notify>(mp.buffer);
                    EventMgr.Instance.DispatchEvent<s2c_After_Battle_notify>(new CoreEvent<s2c_After_Battle_notify>(CoreEvType.CASTL_MAGIC_REWARD, protoObj));
                }
                break;
            case 4102:
                ChatSytemData.Instance.Chat_Request_Response(mp.buffer);
                break;
            case 4104:
                ChatSytemData.Instance.Receive_Messager_By_Chat(mp.buffer);
                break;
            case 4106:
                // Chat history is handled only for a player whose LeagueId is above 0; otherwise
                // the packet is dropped.
                if (DataMgr.Instance.UserData.LeagueId > 0)
                {
                    ChatSytemData.Instance.Chat_History_Response(mp.buffer);
                }
                break;
            case 4801:
                {
                    var protoObj = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_error_code_ntf>(mp.buffer);
                    // Error code 0 shows nothing. For any other code, error_type 1 opens a dialog
                    // and any other type shows a tip that carries reserver.
                    if (protoObj.error_code != 0)
                    {
                        if (protoObj.error_type == 1)
                        {
                            UIMgr.Instance.PopupServerErrorDialog(null, protoObj.error_code);
                        }
                        else
                        {
                            UIMgr.Instance.PopupServerErrorTip(protoObj.error_code, protoObj.reserver);
                        }
                    }
                }
                break;
            case ProtoNewID.Protocol_S2C_Recommend_League_Ntf:
                {
                    s2c_recommend_league_ntf protoObj = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_recommend_league_ntf>(mp.buffer);
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_JoinAlliance_pop, protoObj);
                }
                break;
            case ProtoNewID.Protocol_S2C_LeagueFight_Help_Ntf:
                {
                    proto.new_message.s2c_league_fight_help_ntf protoObj = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_league_fight_help_ntf>(mp.buffer);
                    EventMgr.Instance.DispatchEvent<proto.new_message.LeagueFailedHelp>(new CoreEvent<proto.new_message.LeagueFailedHelp>(CoreEvType.LeagueFailedHelp, protoObj.help_record));
                }
                break;

            case 1:
                {
                    // Ids 1, 2 and 3 carry a UTF-8 server name rather than a serialized message.
                    // Only "LoginSvr" is tested for, and any other name takes the gate path.
                    var s = Encoding.UTF8.GetString(mp.buffer);

                    if ("LoginSvr" == s)
                    {
                        // For the login server, a set IsSendFirstInfo flag absorbs one such
                        // message and is then cleared, and a session that passed authentication
                        // absorbs it with no retry.
                        if (NetMgr.Instance.IsSendFirstInfo)
                        {
                            NetMgr.Instance.IsSendFirstInfo = false;
                            break;
                        }
                        if (LoginMgr.Instance.IsAuthPass)
                        {
                            break;
                        }
                    }

                    // While ApkUpdater.StartLoad is set, nothing happens; otherwise the popup
                    // opens on the main thread and one retry step runs for the named server.
                    if (!ApkUpdater.StartLoad)
                    {
                        GameMgr.Instance.Enqueue(() =>
                        {
                            Log.DTag("net", "开启转圈");
                            UIMgr.Instance.Open(EUIPage.UI_Popup);
                        });
                        if ("LoginSvr" == s)
                        {
                            CheckLoginServerConnect();
                        }
                        else
                        {
                            CheckGateServerConnect();
                        }
                    }
                }
                break;
            case 2:
                // Clears the shared retry counter, marks the network state as Error and queues the
                // same dialog that the used-up retries show.
                _connectCount = 0;
                NetMgr.Instance.State = NetWorkState.Error;
                Log.ETag("net", "网络异常");

                GameMgr.Instance.Enqueue(() =>
                {
                    UIMgr.Instance.PopupDialog(NetMgr.Instance.InteractionTimeOnCallback, I18N.T("btn_error_3"), I18N.T("btn_error_1"), I18N.T("btn_error_4"));
                });
                break;
            case 3:
                // Clears the retry counter, then queues the next step on the main thread:
                // ReqBuildVersion for the login server, AfterConnectGateServer for any other name.
                _connectCount = 0;

                var sv = Encoding.UTF8.GetString(mp.buffer);

                if ("LoginSvr" == sv)
                {
                    GameMgr.Instance.Enqueue(LoginMgr.Instance.ReqBuildVersion);
                }
                else
                {
                    GameMgr.Instance.Enqueue(NetMgr.Instance.AfterConnectGateServer);
                }
                break;
            case ProtoNewID.Protocol_S2C_StaminaOutput_TimeOutCheckResponse:
                NetMgr.Instance.UINetCastleMsg.SendTimeOutCheckResp(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_TaskFinish_Notify:
                NetMgr.Instance.UINetMsgTask.Task_Change_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Hero_Property_Response:
                HeroMgr.Instance.s2c_get_hero_response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_UpdatethePotExperience_Response:
                HeroMgr.Instance.RespHeroEquip(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_get_items_response:
                ItemMgr.Instance.RespPlayerItems(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_request_get_internal_time_response:
                NetMgr.Instance.UINetCastleMsg.Internal_OperateTime_Change_Notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_single_attribute_addition_response:
                NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_use_item_response:
                ItemMgr.Instance.UseItem_ResponseEx(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_buy_gift_response:
                {
                    var protoObj = Serialize.Gamelogic_Deserialize<s2c_buy_gift_response_notify>(mp.buffer);
                    // Only error_id 0 counts as a finished purchase; any other id is just logged.
                    if (protoObj.error_id == 0)
                    {
                        GalveniaSDK.SendEvent("finish_purchase");
                        var table = GalveniaSDK.GetPayTable();
                        // The pay table name comes from the SDK, and the row for payid is looked
                        // up in it, giving back its type column as a string.
                        var buyType = ConfigMgr.Instance.getValue((int)protoObj.payid, "type", table);
                        Log.I("shop", "buy suc id {0} table {1} type {2}", protoObj.payid, table, buyType);

                        // The order id stored under "UID_" plus the user id is deleted once the
                        // purchase succeeds. An empty one is only logged, and only when the SDK
                        // reports itself valid.
                        var orderID = UnityEngine.PlayerPrefs.GetString("UID_" + DataMgr.Instance.UserData.UserId, string.Empty);
                        if (!string.IsNullOrEmpty(orderID))
                        {
                            UnityEngine.PlayerPrefs.DeleteKey("UID_" + DataMgr.Instance.UserData.UserId);
                        }
                        else if (GalveniaSDK.IsSdkValid())
                        {
                            Log.ETag("pay", "orderid is empty");
                        }

                        // Types "0", "1" and "3" open the reward page for payid, and any other
                        // type skips it. SHOP_BUY_SUCCESS is still dispatched for every successful
                        // purchase.
                        switch (buyType)
                        {
                            case "0":
                            case "1":
                            case "3":
                                {
                                    UIMgr.Instance.OpenWithInt(EUIPage.UI_Buy_Gift_Reward, (int)protoObj.payid);
                                }
                                break;
                        }

                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(CoreEvType.SHOP_BUY_SUCCESS, (int)protoObj.payid));
                    }
                    else
                    {
                        UnityEngine.Debug.LogError(string.Format("OnBuyGoldResp error id is {0}", protoObj.error_id));
                    }
                }
                break;
            case ProtoNewID.Protocol_S2C_DailyTaskOrder_Notify:
                DailyTaskMgr.Instance.Up_Daily_Task_Data(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_SetTargetSystem_Response:
                SystemDataMgr.Instance.Set_Target_System_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_ReformSystem_Response:
                SystemDataMgr.Instance.Reform_System_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_packagegift_query_response:
                TickMgr.Instance.RespGiftBag(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_request_cure_task_response:
                NetMgr.Instance.UINetCastleMsg.Treat_Army_Response(mp.buffer);
                break;
            case 4716:
                LimitActivitiesData.Instance.LimitActivitiesInfoResponse(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_magic_tower_new_event_notify:
                NetMgr.Instance.UINetMagicMsg.Castle_magic_event_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_magic_tower_prepare_notify:
                NetMgr.Instance.UINetMagicMsg.Castle_magic_finish_prepare_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_League_Help_Cont_Response:
                NetMgr.Instance.UINetAlliaceMsg.LeagueHelpCont_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_League_Help_Cont_Time_Reduce_Notify:
                NetMgr.Instance.UINetAlliaceMsg.LeagueHelp_TimeReduce_Notify(mp.buffer);
                break;
            case 4717:
                LimitActivitiesData.Instance.UpLimitActivitiesInfoResponse(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Friend_State_Ntf:
                {
                    var temp = Serialize.Gamelogic_Deserialize<s2c_Friend_State_Ntf>(mp.buffer);
                    // Listeners of Friend_State_Ntf receive the parsed data before DataMgr is
                    // updated with the same object.
                    privateFriendData friendData = new privateFriendData();
                    friendData.Parse(temp.friend);
                    EventMgr.Instance.DispatchEvent<privateFriendData>(new CoreEvent<privateFriendData>(CoreEvType.Friend_State_Ntf, friendData));

                    DataMgr.Instance.UpdateUserFriendInfoByNtf(friendData);
                }
                break;
            case ProtoNewID.Protocol_S2C_New_Friend_Ntf:
                {
                    var temp = Serialize.Gamelogic_Deserialize<s2c_New_Friend_Ntf>(mp.buffer);
                    DataMgr.Instance.Updat_s2c_New_Friend_Ntf(temp);
                }
                break;
            case ProtoNewID.Protocol_S2C_magic_tower_user_info_Response:
                NetMgr.Instance.UINetMagicMsg.Self_magic_tower_info_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_RespPlayerInfo:
                NetMgr.Instance.UINetCastleMsg.RespPlayerInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Prison_Hero_Info_Response:
                {
                    // Without a current castle, the notification is ignored.
                    var cityInfo = DataMgr.CurCastleInfo;
                    if (cityInfo == null) break;

                    var prisonInfo = Serialize.Gamelogic_Deserialize<s2c_prison_hero_info_response>(mp.buffer);
                    // A list for the current castle replaces PrisonList. A list for any other
                    // castle empties PrisonList instead, creating it first if it is null.
                    if (prisonInfo.castle_id == DataMgr.CCastleGuid)
                    {
                        cityInfo.PrisonList = prisonInfo.hero_list;
                    }
                    else
                    {
                        if (cityInfo.PrisonList == null)
                        {
                            cityInfo.PrisonList = new List<PrisoHeroInfo>();
                        }

                        cityInfo.PrisonList.Clear();
                    }

                    // The captive effect is added only when there are prisoners and PrisonLandId
                    // is positive; otherwise removal is requested, even when PrisonLandId is 0.
                    if (cityInfo.PrisonList.Count > 0 && cityInfo.PrisonLandId > 0)
                    {
                        UIMgr.Instance.Add_Build_FX(cityInfo.PrisonLandId, "FX_IconCaptive", TimeQueueType.None);
                    }
                    else
                    {
                        UIMgr.Instance.Remove_Build_FX(cityInfo.PrisonLandId, "FX_IconCaptive");
                    }
                }
                break;
            case ProtoNewID.Protocol_S2C_updatethepot_defenitions_response:
                DataMgr.Instance.RespConfig(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Get_Card_Help_Info_Response:
                NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_GetAuctionInfo_Response:
                DataMgr.Instance.ProcessBulltinData(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_new_mail_notify:
                NetMgr.Instance.UINetEmailMsgNew.New_mail_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Show_Reward_Notify:
                NetMgr.Instance.UINetMsgTask.Show_Reward_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Internal_timeout_notify:
                NetMgr.Instance.UINetCastleMsg.ReceiveInternal_timeout_notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Login_Kick_Notify:
                NetMgr.Instance.Login_Kick_Notify(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Liveness_Info_Response:
                GameMgr.Instance.LiveNessController.RespLiveNess(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Chapter_Info_Response:
                ChapterMoudle.ChapterInfoResp(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_CastleLevel_And_Attr_Notify:
                {
                    var protoObj = Serialize.Gamelogic_Deserialize<s2c_attr_response_ntf>(mp.buffer);
                    // The attribute update runs before the hero experience event is raised for the
                    // same hero id.
                    NetUsefulTool.HandleAttiMsg((int)protoObj.user_id, (int)protoObj.city_id, (int)protoObj.hero_id, protoObj.attr);

                    EventSysteam.Raise_UpdateHeroEXP((int)protoObj.hero_id);
                }
                break;
            case ProtoNewID.Protocol_S2C_Sign_Info_Response:
                MarginMgr.Instance.NotifyMargin(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Recruit_Response:
                NetMgr.Instance.UINetCastleMsg.RespBuffInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Get_Equip_Info_Response:
                ForgeDataMgr.Instance.GetEquipInfosResponse(mp.buffer);
                break;
            // Having its own empty case keeps this id away from the default branch, which would
            // otherwise raise it as a server response.
            case ProtoNewID.Protocol_C2S_request_get_made_info_Request:
                // Nothing to do with it
                break;
            case ProtoNewID.Protocol_S2C_Query_All_Patient_Num_Response:
                DataMgr.Instance.RespWorkShopMaterialInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Get_RewardInfo_Response:
                NetMgr.Instance.UINetCastleMsg.Get_RewardInfo_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_buy_item_response:
                ItemMgr.Instance.BuyItem_Response(mp.buffer);
                break;
            case 2628:
                NetMgr.Instance.UINetCastleMsg.ArmyInfo_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Hero_Basic_Info_Response:
                HeroMgr.Instance.RespHeroProperty(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_recruit_castle_sign_info_response:
                NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Response_Nty(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_recruit_castle_attribute_response:
                NetMgr.Instance.NetMsgAllianceCastle.Get_League_Attribute_Response_Nty(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_activity_info_response:
                NetMgr.Instance.NetMsgAllianceCastle.League_Technology_Base_Info_Response(mp.buffer);
                break;
            case 2742:
                BattleMassDataMgr.Instance.Battle_Mass_Message_Response(mp.buffer);
                break;
            case 2746:
                BattleMassDataMgr.Instance.Mass_Operation_Response(mp.buffer);
                break;
            case 2500:
                NetMgr.Instance.UINetCastleMsg.Add_Arrive_Notify(mp.buffer);
                break;
            case 2863:
                {
                    NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Response(mp.buffer);
                    // The box info always goes to the magic handler, and to TickMgr only when its
                    // instance tests true.
                    if (TickMgr.Instance)
                    {
                        TickMgr.Instance.RespBoxInfo(mp.buffer);
                    }
                }
                break;
            case ProtoNewID.Protocol_S2C_GetSystemInfo_Notify:
                SystemDataMgr.Instance.System_Info_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_BufferState_Notify:
                NetMgr.Instance.UINetCastleMsg.UpCityBuffState(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Get_Relic_Info_Response:
                RelicsDataMgr.Instance.GetCityRelicsDataResponse(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Activity_Sign_Info_Response:
                NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Get_UploadTokenForRechargeLog_Response:
                // The response body is not read here; receiving the id is enough to start the
                // upload command.
                GameMgr.Instance.DoUploadFileCmd();
                break;
            case ProtoNewID.Protocol_S2C_Save_CurrentGuide_Response:
                {
                    var protoObj = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_save_currentguide_response>(mp.buffer);
                    if (protoObj.error_id == 0)
                    {
                        Log.I("guide", "保存新手引导步骤成功");
                    }
                    else
                    {
                        Log.ETag("guide", "保存新手引导步骤失败");
                    }
                }
                break;
            case ProtoNewID.Protocol_S2C_TaskBriefNotify_Response:
                DailyTaskMgr.Instance.Task_Brief_Response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_Self_Order_Rank_Response:
                {
                    var protoObj = Serialize.Gamelogic_Deserialize<s2c_self_order_rank_response>(mp.buffer);
                    Log.ETag("assets", "order_type:{0},order_rank:{1}", protoObj.order_type, protoObj.order_rank);
                }
                break;
            case (int)message_id.MSG_ID_league_invite_list_response:
                UIAllianceNew.Instance.RespInviteList(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_New_Append_Info_Response:
                NetMgr.Instance.UIActivityManager.RespFundInfo(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_equip_decompose_response:
                S2C.s2c_equip_decompose_response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_set_league_languages_response:
                S2C.s2c_set_league_language_response(mp.buffer);
                break;
            case ProtoNewID.Protocol_S2C_client_action__response:
                S2C.s2c_client_action__response(mp.buffer);
                break;
            default:
                // Ids with no case of their own go whole to EventSysteam.Raise_ServerResp, just as
                // Protocol_S2C_Related_Event_Notify does above.
                EventSysteam.Raise_ServerResp(mp);
                break;
        }
    }

    //创建包体,size--协议体的大小
    private void CreateBuffer(int size)
    {
        bufferPoint = 0;
        // Replaces buffer, so anything it held before is discarded; the new array is zero-filled.
        buffer = new byte[size];
    }

    //准备解包
    public void PacketHeadUnpack()
    {
        // Reads the ten header bytes from buffer at cursor p, two per field. It then drops the
        // frame and leaves an empty buffer sized for the body plus the trailing byte: a length
        // field of 05 00 gives bodyLength 5 and a 6-byte buffer.
        bufferSize = ReadShort(GetArr(2, buffer));
        protocolID = ReadShort(GetArr(2, buffer));
        nFlags = ReadShort(GetArr(2, buffer));
        nModuleId = ReadShort(GetArr(2, buffer));
        bodyLength = ReadShort(GetArr(2, buffer));

        CreateBuffer(bodyLength + 1);
    }

    //准备解包2 去除尾包
    public void PacketHeadUnpack2()
    {
        // Same header read, but bodyLength is raised by one so it counts the trailing byte: a
        // length field of 5 leaves bodyLength at 6 and allocates a 6-byte buffer.
        bufferSize = ReadShort(GetArr(2, buffer));
        protocolID = ReadShort(GetArr(2, buffer));
        nFlags = ReadShort(GetArr(2, buffer));
        nModuleId = ReadShort(GetArr(2, buffer));
        bodyLength = ReadShort(GetArr(2, buffer));
        bodyLength++;//去除尾包
        CreateBuffer(bodyLength);
    }

    public void PacketHeadUnpack(byte[] _buffer)
    {
        // Reads the header from _buffer, then copies the bodyLength + 1 bytes that follow it, body
        // and trailing byte, into a new buffer. _buffer must hold at least 11 + bodyLength bytes
        // from p, or GetArr throws IndexOutOfRangeException.
        bufferSize = ReadShort(GetArr(2, _buffer));
        protocolID = ReadShort(GetArr(2, _buffer));
        nFlags = ReadShort(GetArr(2, _buffer));
        nModuleId = ReadShort(GetArr(2, _buffer));
        bodyLength = ReadShort(GetArr(2, _buffer));

        buffer = GetArr(bodyLength + 1, _buffer);
    }

    //打包
    public void PacketPack()
    {
        // Builds the frame in this order: five 16-bit little-endian header fields, then the body,
        // then b1.
        List<byte> barr = new List<byte>();
        // bufferSize is written with the value set before this call, so it must already include
        // the 11 framing bytes; the cast keeps only its low 16 bits.
        barr.AddRange(WriteShort((ushort)bufferSize));
        barr.AddRange(WriteShort((ushort)protocolID));
        barr.AddRange(WriteShort(nFlags));
        barr.AddRange(WriteShort(nModuleId));
        // This length field is the body's own length, without the header or the trailing byte.
        barr.AddRange(WriteShort((ushort)buffer.Length));
        barr.AddRange(buffer);
        barr.Add(b1);
        buffer = barr.ToArray();

        // buffer now holds the whole frame; a 5-byte body, for example, yields 16 bytes.
        bufferSize = buffer.Length;
    }

    private byte[] GetArr(int length, byte[] sarr)
    {
        // Copies length bytes from sarr starting at p and moves p past them, so back-to-back calls
        // read back-to-back fields.
        byte[] par = new byte[length];
        for (int i = 0; i < length; i++)
        {
            par[i] = sarr[p];
            p++;
        }
        return par;
    }

    public ushort ReadShort(byte[] i)
    {
        int number = 0;
        // Little-endian: i[0] is the low byte and i[1] the high byte, so {0x34, 0x12} gives
        // 0x1234, which is 4660.
        number |= (i[1] & 0xff) << 8;
        number |= i[0] & 0xff;
        return (ushort)number;
    }

    public byte[] WriteShort(ushort s)
    {
        // Inverse of ReadShort: 4660 becomes {0x34, 0x12}, low byte first.
        int number = (int)s;
        byte[] buffer = new byte[2];
        buffer[1] = (byte)((number >> 8) & 0xFF);
        buffer[0] = (byte)((number >> 0) & 0xFF);
        return buffer;
    }
}
