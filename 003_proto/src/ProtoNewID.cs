/// <summary>
/// Ids of the server packets MessagePacket.Notify_byServer routes. A member whose message is in
/// message_id.cs has that wire number; the rest name messages message_id.cs does not hold, so they
/// are numbered from 9001, above every wire id, and no packet reaches their case.
/// </summary>
public sealed class ProtoNewID
{
    /// <summary>
    /// A new literal id must be above every message_id number and not already taken here; the
    /// literals in use are 9001, 9003, 9006, 9011, 9020, 9023, 9029 and 9035.
    /// </summary>
    public const int Protocol_C2S_request_get_made_info_Request = 9001;
    /// <summary>
    /// Constants are cast from message_id when the code compiles. A packet reaches a case only when
    /// its id equals one of these numbers, and two members holding one number could not both be
    /// case labels in one switch.
    /// </summary>
    public const int Protocol_S2C_ADD_New_MapObj_Notify = (int)proto.new_message.message_id.MSG_ID_New_MapObj_Notify;
    /// <summary>
    /// Activity_Sign_Info_Response is sign_info_response; Sign_Info_Response further down is a
    /// different message.
    /// </summary>
    public const int Protocol_S2C_Activity_Sign_Info_Response = (int)proto.new_message.message_id.MSG_ID_sign_info_response;
    public const int Protocol_S2C_After_Battle_notify = 9003;
    /// <summary>
    /// BufferState_Notify takes MSG_ID_Self_City_Buff_Response. The routed message is always the
    /// message_id member on the right, whatever the constant's name says.
    /// </summary>
    public const int Protocol_S2C_BufferState_Notify = (int)proto.new_message.message_id.MSG_ID_Self_City_Buff_Response;
    public const int Protocol_S2C_CHANGE_MapObj_Notify = (int)proto.new_message.message_id.MSG_ID_Change_MapObj_Notify;
    /// <summary>
    /// CastleLevel_And_Attr_Notify is the attr_response_ntf message.
    /// </summary>
    public const int Protocol_S2C_CastleLevel_And_Attr_Notify = (int)proto.new_message.message_id.MSG_ID_attr_response_ntf;
    public const int Protocol_S2C_Chapter_Info_Response = (int)proto.new_message.message_id.MSG_ID_chapter_info_response;
    /// <summary>
    /// DailyTaskOrder_Notify is the literal 9006, while TaskBriefNotify_Response and
    /// TaskFinish_Notify below take wire ids.
    /// </summary>
    public const int Protocol_S2C_DailyTaskOrder_Notify = 9006;
    public const int Protocol_S2C_EggReward_Response = (int)proto.new_message.message_id.MSG_ID_map_eggs_reward_response;
    public const int Protocol_S2C_Friend_State_Ntf = (int)proto.new_message.message_id.MSG_ID_Friend_State_Ntf;
    /// <summary>
    /// GetAuctionInfo_Response holds get_mail_placard_response's number, and GetSmithyInfo_Response
    /// below holds get_mill_info_response's.
    /// </summary>
    public const int Protocol_S2C_GetAuctionInfo_Response = (int)proto.new_message.message_id.MSG_ID_get_mail_placard_response;
    public const int Protocol_S2C_GetEggStarInfo_Response = (int)proto.new_message.message_id.MSG_ID_map_eggs_info_response;
    public const int Protocol_S2C_GetSmithyInfo_Response = (int)proto.new_message.message_id.MSG_ID_get_mill_info_response;
    public const int Protocol_S2C_GetSystemInfo_Notify = (int)proto.new_message.message_id.MSG_ID_system_info_response;
    public const int Protocol_S2C_Get_Card_Help_Info_Response = (int)proto.new_message.message_id.MSG_ID_Get_Card_Help_Info_Response;
    /// <summary>
    /// Get_Equip_Info_Response takes Get_Equipment_list_Response.
    /// </summary>
    public const int Protocol_S2C_Get_Equip_Info_Response = (int)proto.new_message.message_id.MSG_ID_Get_Equipment_list_Response;
    public const int Protocol_S2C_Get_Relic_Info_Response = (int)proto.new_message.message_id.MSG_ID_get_city_relic_info_response;
    public const int Protocol_S2C_Get_RewardInfo_Response = (int)proto.new_message.message_id.MSG_ID_get_reward_info_response;
    public const int Protocol_S2C_Get_Ship_Trade_Info_Response = (int)proto.new_message.message_id.MSG_ID_fleet_trade_info_response;
    public const int Protocol_S2C_Get_UploadTokenForRechargeLog_Response = 9011;
    // Its case hands the packet to HeroMgr.RespHeroProperty, which reads a hero's properties.
    public const int Protocol_S2C_Hero_Basic_Info_Response = (int)proto.new_message.message_id.MSG_ID_hero_property_response;
    // Its case hands the packet to HeroMgr.s2c_get_hero_response, which reads the hero list.
    public const int Protocol_S2C_Hero_Property_Response = (int)proto.new_message.message_id.MSG_ID_get_hero_response;
    /// <summary>
    /// Same number as GameServerMessageId.MSG_ID_internal_operate_timeout_notify, so the id table
    /// and this routing table agree on it.
    /// </summary>
    public const int Protocol_S2C_Internal_timeout_notify = (int)proto.new_message.message_id.MSG_ID_internal_operate_timeout_notify;
    public const int Protocol_S2C_LeagueFight_Help_Ntf = (int)proto.new_message.message_id.MSG_ID_league_fight_ntf;
    public const int Protocol_S2C_League_Help_Cont_Response = (int)proto.new_message.message_id.MSG_ID_league_help_num_response;
    public const int Protocol_S2C_League_Help_Cont_Time_Reduce_Notify = (int)proto.new_message.message_id.MSG_ID_league_help_time_reduce_notify;
    public const int Protocol_S2C_Liveness_Info_Response = (int)proto.new_message.message_id.MSG_ID_liveness_info_response;
    public const int Protocol_S2C_Login_Kick_Notify = (int)proto.new_message.message_id.MSG_ID_Login_Kick_Notify;
    public const int Protocol_S2C_Map_Disappear_Notify = (int)proto.new_message.message_id.MSG_ID_obj_disappear_notify;
    public const int Protocol_S2C_March_Arrive_Notify = (int)proto.new_message.message_id.MSG_ID_March_Alarm_Notify;
    public const int Protocol_S2C_March_Event_Notify = (int)proto.new_message.message_id.MSG_ID_Marchinging_Event_Notify;
    public const int Protocol_S2C_Marching_Related_Event_Notify = (int)proto.new_message.message_id.MSG_ID_Marchinging_Event_Related_Notify;
    /// <summary>
    /// MilitaryInfo_Response is get_train_army_response, while receive_military_reward_response
    /// holds practice_army_reward_response.
    /// </summary>
    public const int Protocol_S2C_MilitaryInfo_Response = (int)proto.new_message.message_id.MSG_ID_get_train_army_response;
    /// <summary>
    /// New_Append_Info_Response takes get_found_info_response.
    /// </summary>
    public const int Protocol_S2C_New_Append_Info_Response = (int)proto.new_message.message_id.MSG_ID_get_found_info_response;
    public const int Protocol_S2C_New_Friend_Ntf = (int)proto.new_message.message_id.MSG_ID_New_Friend_Ntf;
    public const int Protocol_S2C_New_Marching_Return_notify = (int)proto.new_message.message_id.MSG_ID_marching_return_notify;
    public const int Protocol_S2C_OfflineReward_Notify = (int)proto.new_message.message_id.MSG_ID_offline_info_ntf;
    /// <summary>
    /// OtherTime_Change_Notify takes the _ex member. That is a different message from
    /// internal_operate_time_change_notify, which request_get_internal_time_response holds.
    /// </summary>
    public const int Protocol_S2C_OtherTime_Change_Notify = (int)proto.new_message.message_id.MSG_ID_internal_operate_time_change_notify_ex;
    public const int Protocol_S2C_Prison_Hero_Info_Response = (int)proto.new_message.message_id.MSG_ID_prison_hero_info_response;
    /// <summary>
    /// ProductSmithy_Response takes get_mill_reward_response, the mill_ member beside the one
    /// GetSmithyInfo_Response holds.
    /// </summary>
    public const int Protocol_S2C_ProductSmithy_Response = (int)proto.new_message.message_id.MSG_ID_get_mill_reward_response;
    /// <summary>
    /// Query_All_Patient_Num_Response is the make_material_info_response message.
    /// </summary>
    public const int Protocol_S2C_Query_All_Patient_Num_Response = (int)proto.new_message.message_id.MSG_ID_make_material_info_response;
    public const int Protocol_S2C_Recommend_League_Ntf = (int)proto.new_message.message_id.MSG_ID_recommend_league_ntf;
    /// <summary>
    /// Recon_Time_Change_Notify takes MSG_ID_March_Change_Alarm_Notify, and March_Arrive_Notify
    /// above takes MSG_ID_March_Alarm_Notify; the two are separate messages.
    /// </summary>
    public const int Protocol_S2C_Recon_Time_Change_Notify = (int)proto.new_message.message_id.MSG_ID_March_Change_Alarm_Notify;
    /// <summary>
    /// Recruit_Response holds MSG_ID_Self_buff_Info_Response's number.
    /// </summary>
    public const int Protocol_S2C_Recruit_Response = (int)proto.new_message.message_id.MSG_ID_Self_buff_Info_Response;
    public const int Protocol_S2C_ReformSystem_Response = (int)proto.new_message.message_id.MSG_ID_reform_system_response;
    public const int Protocol_S2C_Refresh_Mshop_Ntf = (int)proto.new_message.message_id.MSG_ID_mshop_info_ntf;
    public const int Protocol_S2C_Related_Event_Notify = 9020;
    /// <summary>
    /// Resource_DetailInfo_Response is MapPoint_Detail_Response, while
    /// GameServerMessageId.MSG_ID_mappoint_detail_request holds MapPoint_Detail_Request.
    /// </summary>
    public const int Protocol_S2C_Resource_DetailInfo_Response = (int)proto.new_message.message_id.MSG_ID_MapPoint_Detail_Response;
    public const int Protocol_S2C_RespPlayerInfo = (int)proto.new_message.message_id.MSG_ID_playerinfo_response;
    public const int Protocol_S2C_Save_CurrentGuide_Response = (int)proto.new_message.message_id.MSG_ID_save_currentguide_response;
    public const int Protocol_S2C_Self_Marching_TimeOut_Notify = 9023;
    public const int Protocol_S2C_Self_Order_Rank_Response = (int)proto.new_message.message_id.MSG_ID_self_order_rank_response;
    public const int Protocol_S2C_SetTargetSystem_Response = (int)proto.new_message.message_id.MSG_ID_set_target_system_response;
    public const int Protocol_S2C_Show_Reward_Notify = (int)proto.new_message.message_id.MSG_ID_send_reward_info_ntf;
    // Its case hands the packet to MarginMgr.NotifyMargin, which reads a system announcement.
    public const int Protocol_S2C_Sign_Info_Response = (int)proto.new_message.message_id.MSG_ID_system_announcement_ntf;
    /// <summary>
    /// StaminaOutput_TimeOutCheckResponse holds single_time_queue_response's number.
    /// </summary>
    public const int Protocol_S2C_StaminaOutput_TimeOutCheckResponse = (int)proto.new_message.message_id.MSG_ID_single_time_queue_response;
    public const int Protocol_S2C_TaskBriefNotify_Response = (int)proto.new_message.message_id.MSG_ID_dailytask_brief_response;
    public const int Protocol_S2C_TaskFinish_Notify = (int)proto.new_message.message_id.MSG_ID_task_change_ntf;
    /// <summary>
    /// UpdatethePotExperience_Response is the get_hero_equip_response message.
    /// </summary>
    public const int Protocol_S2C_UpdatethePotExperience_Response = (int)proto.new_message.message_id.MSG_ID_get_hero_equip_response;
    /// <summary>
    /// activity_info_response holds league_technology_base_info_response's number.
    /// </summary>
    public const int Protocol_S2C_activity_info_response = (int)proto.new_message.message_id.MSG_ID_league_technology_base_info_response;
    public const int Protocol_S2C_buy_gift_response = (int)proto.new_message.message_id.MSG_ID_buy_gift_response_notify;
    /// <summary>
    /// buy_item_response is the literal 9029, while use_item_response at the end takes a wire id.
    /// </summary>
    public const int Protocol_S2C_buy_item_response = 9029;
    public const int Protocol_S2C_client_action__response = (int)proto.new_message.message_id.MSG_ID_client_action__response;
    public const int Protocol_S2C_equip_decompose_response = (int)proto.new_message.message_id.MSG_ID_equip_decompose_response;
    /// <summary>
    /// get_items_response takes MSG_ID_GetPlayerItem_Response.
    /// </summary>
    public const int Protocol_S2C_get_items_response = (int)proto.new_message.message_id.MSG_ID_GetPlayerItem_Response;
    /// <summary>
    /// The magic_tower members take Castle_Magic and Self_Magic message_id members, so they differ
    /// from MsgNode's MAGIC_TOWER_SKILL_*_RESPONSE values.
    /// </summary>
    public const int Protocol_S2C_magic_tower_new_event_notify = (int)proto.new_message.message_id.MSG_ID_Castle_Magic_Event_Notify;
    public const int Protocol_S2C_magic_tower_prepare_notify = (int)proto.new_message.message_id.MSG_ID_Castle_Magic_Finish_Prepare_Notify;
    /// <summary>
    /// Holds MSG_ID_Self_Magic_Info_Response, while MsgNode.SELF_MAGIC_TOWER_INFO_REQUEST holds the
    /// Self_Magic_Info_Request member.
    /// </summary>
    public const int Protocol_S2C_magic_tower_user_info_Response = (int)proto.new_message.message_id.MSG_ID_Self_Magic_Info_Response;
    public const int Protocol_S2C_marchinginfo_response = (int)proto.new_message.message_id.MSG_ID_March_Info_Response;
    public const int Protocol_S2C_move_in_castle_notify = (int)proto.new_message.message_id.MSG_ID_Castle_Move_In_Ntf;
    public const int Protocol_S2C_move_out_castle_notify = (int)proto.new_message.message_id.MSG_ID_Castle_Move_Out_Ntf;
    public const int Protocol_S2C_move_self_castle_notify = (int)proto.new_message.message_id.MSG_ID_Castle_Move_Self_Ntf;
    /// <summary>
    /// new_mail_notify is the literal 9035, the highest id in this class.
    /// </summary>
    public const int Protocol_S2C_new_mail_notify = 9035;
    /// <summary>
    /// packagegift_query_response takes get_gift_list_response_notify, and buy_gift_response above
    /// takes buy_gift_response_notify.
    /// </summary>
    public const int Protocol_S2C_packagegift_query_response = (int)proto.new_message.message_id.MSG_ID_get_gift_list_response_notify;
    public const int Protocol_S2C_receive_alliance_reward_response = (int)proto.new_message.message_id.MSG_ID_ally_event_reward_response;
    public const int Protocol_S2C_receive_military_reward_response = (int)proto.new_message.message_id.MSG_ID_practice_army_reward_response;
    public const int Protocol_S2C_receive_ship_trade_reward_response = (int)proto.new_message.message_id.MSG_ID_fleet_trade_reward_response;
    /// <summary>
    /// The two recruit_castle members take league_attr_response_ntf and league_get_castle_response.
    /// </summary>
    public const int Protocol_S2C_recruit_castle_attribute_response = (int)proto.new_message.message_id.MSG_ID_league_attr_response_ntf;
    public const int Protocol_S2C_recruit_castle_sign_info_response = (int)proto.new_message.message_id.MSG_ID_league_get_castle_response;
    /// <summary>
    /// request_cure_task_response takes MSG_ID_treat_army_response.
    /// </summary>
    public const int Protocol_S2C_request_cure_task_response = (int)proto.new_message.message_id.MSG_ID_treat_army_response;
    /// <summary>
    /// request_get_alliance_hero_info_response holds ally_event_info_response's number, while
    /// receive_alliance_reward_response above holds ally_event_reward_response's.
    /// </summary>
    public const int Protocol_S2C_request_get_alliance_hero_info_response = (int)proto.new_message.message_id.MSG_ID_ally_event_info_response;
    /// <summary>
    /// Holds the same MSG_ID_internal_operate_time_change_notify number as
    /// GameServerMessageId.MSG_ID_internal_operate_time_change_notify.
    /// </summary>
    public const int Protocol_S2C_request_get_internal_time_response = (int)proto.new_message.message_id.MSG_ID_internal_operate_time_change_notify;
    public const int Protocol_S2C_set_league_languages_response = (int)proto.new_message.message_id.MSG_ID_set_league_language_response;
    public const int Protocol_S2C_single_attribute_addition_response = (int)proto.new_message.message_id.MSG_ID_attribute_addition_response;
    /// <summary>
    /// updatethepot_defenitions_response holds get_config_response's number.
    /// </summary>
    public const int Protocol_S2C_updatethepot_defenitions_response = (int)proto.new_message.message_id.MSG_ID_get_config_response;
    public const int Protocol_S2C_use_item_response = (int)proto.new_message.message_id.MSG_ID_UseItem_Response;
}
