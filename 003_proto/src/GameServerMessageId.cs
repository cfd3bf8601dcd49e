/// <summary>
/// The game-server message ids UIMsgCastle sends and compares, as ints (SendMessageToGameSvr takes
/// an int): each is the number of the message_id member of the same name, so the wire ids stay
/// defined once, in message_id.cs.
/// </summary>
public sealed class GameServerMessageId
{
    /// <summary>
    /// Each member is a const cast from message_id, so its number is fixed when the code that uses
    /// it compiles; a change to message_id.cs reaches only code built after that change.
    /// </summary>
    public const int MSG_ID_Add_Friend_Request = (int)proto.new_message.message_id.MSG_ID_Add_Friend_Request;
    public const int MSG_ID_Allow_Friend_Request = (int)proto.new_message.message_id.MSG_ID_Allow_Friend_Request;
    public const int MSG_ID_Del_Friend_Request = (int)proto.new_message.message_id.MSG_ID_Del_Friend_Request;
    /// <summary>
    /// Member order has no effect on the values, since every value is given explicitly.
    /// </summary>
    public const int MSG_ID_FriendList_Request = (int)proto.new_message.message_id.MSG_ID_FriendList_Request;
    /// <summary>
    /// message_id's MSG_ID_March_Info_Response is ProtoNewID.Protocol_S2C_marchinginfo_response.
    /// </summary>
    public const int MSG_ID_March_Info_Request = (int)proto.new_message.message_id.MSG_ID_March_Info_Request;
    public const int MSG_ID_aid_army_all_repatriate_request = (int)proto.new_message.message_id.MSG_ID_aid_army_all_repatriate_request;
    public const int MSG_ID_all_technologyinfo_request = (int)proto.new_message.message_id.MSG_ID_all_technologyinfo_request;
    /// <summary>
    /// MSG_ID_attribute_addition_response is routed as
    /// ProtoNewID.Protocol_S2C_single_attribute_addition_response.
    /// </summary>
    public const int MSG_ID_attribute_addition_request = (int)proto.new_message.message_id.MSG_ID_attribute_addition_request;
    public const int MSG_ID_castle_change_race_request = (int)proto.new_message.message_id.MSG_ID_castle_change_race_request;
    public const int MSG_ID_castle_rebuild_request = (int)proto.new_message.message_id.MSG_ID_castle_rebuild_request;
    public const int MSG_ID_castle_resoure_request = (int)proto.new_message.message_id.MSG_ID_castle_resoure_request;
    public const int MSG_ID_castle_upgrage_request = (int)proto.new_message.message_id.MSG_ID_castle_upgrage_request;
    /// <summary>
    /// Requests and their responses, such as castle_upgrage, are separate message_id members with
    /// their own numbers, so a reply is matched by its own id, not by the request's.
    /// </summary>
    public const int MSG_ID_castle_upgrage_response = (int)proto.new_message.message_id.MSG_ID_castle_upgrage_response;
    public const int MSG_ID_castleinfo_request = (int)proto.new_message.message_id.MSG_ID_castleinfo_request;
    public const int MSG_ID_change_name_request = (int)proto.new_message.message_id.MSG_ID_change_name_request;
    public const int MSG_ID_check_aid_army_request = (int)proto.new_message.message_id.MSG_ID_check_aid_army_request;
    /// <summary>
    /// This name is not spelled as its source: it takes message_id.MSG_ID_CreateCastle_Request, so
    /// search message_id.cs by that spelling.
    /// </summary>
    public const int MSG_ID_create_castle_request = (int)proto.new_message.message_id.MSG_ID_CreateCastle_Request;
    public const int MSG_ID_create_fire_army_trap_request = (int)proto.new_message.message_id.MSG_ID_create_fire_army_trap_request;
    public const int MSG_ID_create_fire_army_trap_response = (int)proto.new_message.message_id.MSG_ID_create_fire_army_trap_response;
    public const int MSG_ID_develop_technology_request = (int)proto.new_message.message_id.MSG_ID_develop_technology_request;
    public const int MSG_ID_develop_technology_response = (int)proto.new_message.message_id.MSG_ID_develop_technology_response;
    public const int MSG_ID_finish_event_request = (int)proto.new_message.message_id.MSG_ID_finish_event_request;
    public const int MSG_ID_get_actualNeed_timegold_request = (int)proto.new_message.message_id.MSG_ID_get_actualNeed_timegold_request;
    public const int MSG_ID_get_aid_army_request = (int)proto.new_message.message_id.MSG_ID_get_aid_army_request;
    public const int MSG_ID_get_army_trap_data_request = (int)proto.new_message.message_id.MSG_ID_get_army_trap_data_request;
    public const int MSG_ID_get_army_trap_data_response = (int)proto.new_message.message_id.MSG_ID_get_army_trap_data_response;
    public const int MSG_ID_get_city_build_attribute_request = (int)proto.new_message.message_id.MSG_ID_get_city_build_attribute_request;
    /// <summary>
    /// MSG_ID_get_reward_info_response is ProtoNewID.Protocol_S2C_Get_RewardInfo_Response.
    /// </summary>
    public const int MSG_ID_get_reward_info_request = (int)proto.new_message.message_id.MSG_ID_get_reward_info_request;
    /// <summary>
    /// Also the number of ProtoNewID.Protocol_S2C_request_get_internal_time_response, so this id
    /// and that route always agree.
    /// </summary>
    public const int MSG_ID_internal_operate_time_change_notify = (int)proto.new_message.message_id.MSG_ID_internal_operate_time_change_notify;
    /// <summary>
    /// Also the number of ProtoNewID.Protocol_S2C_Internal_timeout_notify.
    /// </summary>
    public const int MSG_ID_internal_operate_timeout_notify = (int)proto.new_message.message_id.MSG_ID_internal_operate_timeout_notify;
    /// <summary>
    /// Takes MSG_ID_MapPoint_Detail_Request, whose spelling differs from the lower-case name here.
    /// </summary>
    public const int MSG_ID_mappoint_detail_request = (int)proto.new_message.message_id.MSG_ID_MapPoint_Detail_Request;
    /// <summary>
    /// message_id's MSG_ID_playerinfo_response is ProtoNewID.Protocol_S2C_RespPlayerInfo.
    /// </summary>
    public const int MSG_ID_playerinfo_request = (int)proto.new_message.message_id.MSG_ID_playerinfo_request;
    /// <summary>
    /// Takes MSG_ID_Repetition_Name_Request, which is spelled differently from this member.
    /// </summary>
    public const int MSG_ID_repetition_name_request = (int)proto.new_message.message_id.MSG_ID_Repetition_Name_Request;
    /// <summary>
    /// Takes MSG_ID_Self_buff_info_Request.
    /// </summary>
    public const int MSG_ID_self_buff_info_request = (int)proto.new_message.message_id.MSG_ID_Self_buff_info_Request;
    /// <summary>
    /// The single_time_queue_response member is routed under
    /// ProtoNewID.Protocol_S2C_StaminaOutput_TimeOutCheckResponse, a differently named constant.
    /// </summary>
    public const int MSG_ID_single_time_queue_request = (int)proto.new_message.message_id.MSG_ID_single_time_queue_request;
    /// <summary>
    /// Takes MSG_ID_SwitchCastle_Request.
    /// </summary>
    public const int MSG_ID_switch_castle_request = (int)proto.new_message.message_id.MSG_ID_SwitchCastle_Request;
    public const int MSG_ID_tile_build_request = (int)proto.new_message.message_id.MSG_ID_tile_build_request;
    public const int MSG_ID_time_queue_request = (int)proto.new_message.message_id.MSG_ID_time_queue_request;
    /// <summary>
    /// MSG_ID_treat_army_response is routed as ProtoNewID.Protocol_S2C_request_cure_task_response.
    /// </summary>
    public const int MSG_ID_treat_army_request = (int)proto.new_message.message_id.MSG_ID_treat_army_request;
    public const int MSG_ID_unlock_reward_request = (int)proto.new_message.message_id.MSG_ID_unlock_reward_request;
    public const int MSG_ID_unlock_tile_request = (int)proto.new_message.message_id.MSG_ID_unlock_tile_request;
    public const int MSG_ID_use_timegold_request = (int)proto.new_message.message_id.MSG_ID_use_timegold_request;
    public const int MSG_ID_use_timegold_response = (int)proto.new_message.message_id.MSG_ID_use_timegold_response;
    /// <summary>
    /// The four MSG_Id_ members use a lower-case d in their own names but take message_id members
    /// spelled MSG_ID_, so a search by the message_id name will not find these constants.
    /// </summary>
    public const int MSG_Id_change_building_request = (int)proto.new_message.message_id.MSG_ID_change_building_request;
    public const int MSG_Id_create_levelup_building_request = (int)proto.new_message.message_id.MSG_ID_create_levelup_building_request;
    public const int MSG_Id_create_levelup_building_response = (int)proto.new_message.message_id.MSG_ID_create_levelup_building_response;
    public const int MSG_Id_destroy_building_request = (int)proto.new_message.message_id.MSG_ID_destroy_building_request;
}
