/*
 * Gives each message kind a fixed integer from 1001 to 8008 and tags the enum and every member
 * with protobuf-net attributes, so a member is written to the wire as that integer. There are no
 * methods and no state, only named constants. Values rise strictly in declaration order, so no two
 * members share a number. Numbers fall into blocks by their leading digits. Inside a block a
 * request is usually followed at the next integer by its response, while notify-style members take
 * one number each and shift which parity requests sit on after them.
 */
namespace proto.new_message
{
  /// <summary>
  /// The Name passed to ProtoContract is the enum's name as protobuf-net reports it, and it is set
  /// apart from the C# identifier, so renaming the type in C# leaves that Name as it is. With no
  /// explicit base type the enum is int, and 8008, the largest value here, fits easily.
  /// default(message_id) is 0, and no member has that value. A message_id field that is never
  /// assigned therefore matches no name, and ToString on it returns "0".
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"message_id")]
  public enum message_id
  {
    
    /// <summary>
    /// Each member has a ProtoEnum attribute and a C# initializer. protobuf-net encodes the
    /// attribute's Value, and in every member of this enum that Value equals the initializer, so
    /// the number seen in code is the number on the wire. Worked case: 1001 is written as a
    /// two-byte varint. 1001 = 7 × 128 + 105, so the first byte is 105 with the continuation bit
    /// set (0xE9) and the second byte is 7 (0x07).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Version_Request", Value = 1001)]
    MSG_ID_Version_Request = 1001,
    
    /// <summary>
    /// 1002 directly follows 1001. In this opening run a response sits at its request's number plus
    /// one, with the request on the odd number: 1001 → 1002.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Version_Response", Value = 1002)]
    MSG_ID_Version_Response = 1002,
    
    /// <summary>
    /// After 1002 the numbering jumps to 1011, and no member holds 1003 through 1010. Casting one
    /// of those integers to message_id gives a value for which Enum.IsDefined returns false and
    /// ToString returns the digits rather than a name. The "Ex" suffix appears both in the
    /// identifier and in the Name string.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Login_RequestEx", Value = 1011)]
    MSG_ID_Login_RequestEx = 1011,
    
    /// <summary>
    /// 1012 is 1011 + 1, so this member keeps the request-plus-one pairing with the member above
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Login_ResponseEx", Value = 1012)]
    MSG_ID_Login_ResponseEx = 1012,
    
    /// <summary>
    /// 1013 begins the next odd-request pair. Its response follows at 1014, just below.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Login_Game_Request", Value = 1013)]
    MSG_ID_Login_Game_Request = 1013,
    
    /// <summary>
    /// 1014 is 1013 + 1 and completes the pair. The next number, 1015, is taken by a single notify
    /// rather than another request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Login_Game_Response", Value = 1014)]
    MSG_ID_Login_Game_Response = 1014,
    
    /// <summary>
    /// 1015 stands alone, with no request or response beside it. Because it uses up one number, the
    /// pairs that follow start on an even number: 1016 is a request and 1017 its response.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Login_Kick_Notify", Value = 1015)]
    MSG_ID_Login_Kick_Notify = 1015,
    
    /// <summary>
    /// 1016 is even, and its response is at 1017. This is the parity shift that 1015 causes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_HeartBeat_Request", Value = 1016)]
    MSG_ID_HeartBeat_Request = 1016,
    
    /// <summary>
    /// 1017 = 1016 + 1, which closes the pair. The number after it, 1018, opens a request with no
    /// partner.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_HeartBeat_Response", Value = 1017)]
    MSG_ID_HeartBeat_Response = 1017,
    
    /// <summary>
    /// No member follows 1018 at 1019; no member in the enum has the value 1019. Code that adds 1
    /// to this request to find a response therefore gets an undefined value, not a name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Recreate_Role_Request", Value = 1018)]
    MSG_ID_Recreate_Role_Request = 1018,
    
    /// <summary>
    /// 1020 has no response of its own. 1020 + 1 = 1021, which is Server_Status_Notify. So request
    /// + 1 does not always yield a response, even inside this block.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Mobile_Data_Request", Value = 1020)]
    MSG_ID_Mobile_Data_Request = 1020,
    
    /// <summary>
    /// 1021 takes a single slot. The pairs after it return to even requests: 1022 → 1023 and 1024 →
    /// 1025.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Server_Status_Notify", Value = 1021)]
    MSG_ID_Server_Status_Notify = 1021,
    
    /// <summary>
    /// 1022 and 1023 use cmdreq and cmdresp in their names rather than Request and Response, but
    /// keep the plus-one pairing. A text search for "Response" in names will not find 1023.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_UploadLog_cmdreq", Value = 1022)]
    MSG_ID_UploadLog_cmdreq = 1022,
    
    /// <summary>
    /// 1023 = 1022 + 1. The pairing follows the number, not the wording of the name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_UploadLog_cmdresp", Value = 1023)]
    MSG_ID_UploadLog_cmdresp = 1023,
    
    /// <summary>
    /// 1024 is an even request, answered at 1025.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Client_Active_Request", Value = 1024)]
    MSG_ID_Client_Active_Request = 1024,
    
    /// <summary>
    /// 1025 = 1024 + 1.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Client_Active_Response", Value = 1025)]
    MSG_ID_Client_Active_Response = 1025,
    
    /// <summary>
    /// 1026 and 1027 are the last pair in the 1000s. The next member jumps to 2400, so nothing from
    /// 1028 to 2399 is defined.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Version_Login_Request", Value = 1026)]
    MSG_ID_Version_Login_Request = 1026,
    
    /// <summary>
    /// 1027 is the highest value below 2400. A two-byte varint holds up to 16383, so every value in
    /// this enum, including this one, takes two bytes when encoded.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Version_Login_Response", Value = 1027)]
    MSG_ID_Version_Login_Response = 1027,
    
    /// <summary>
    /// The 2400 run opens with the request on an even number and its response at 2401. That parity
    /// holds until a single-slot notify at 2420.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_create_request", Value = 2400)]
    MSG_ID_league_create_request = 2400,
    
    /// <summary>
    /// 2401 = 2400 + 1.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_create_response", Value = 2401)]
    MSG_ID_league_create_response = 2401,
    
    /// <summary>
    /// 2402 → 2403 continues the even-request pattern.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_destroy_request", Value = 2402)]
    MSG_ID_league_destroy_request = 2402,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_destroy_response", Value = 2403)]
    MSG_ID_league_destroy_response = 2403,
    
    /// <summary>
    /// 2404 → 2405. A separate _ex pair exists at 2523/2524, so comparing a value against 2404 does
    /// not match 2523.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_info_request", Value = 2404)]
    MSG_ID_league_info_request = 2404,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_info_response", Value = 2405)]
    MSG_ID_league_info_response = 2405,
    
    /// <summary>
    /// 2406 → 2407, still even requests.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_apply_add_request", Value = 2406)]
    MSG_ID_league_apply_add_request = 2406,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_apply_add_response", Value = 2407)]
    MSG_ID_league_apply_add_response = 2407,
    
    /// <summary>
    /// 2408 → 2409.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_quit_request", Value = 2408)]
    MSG_ID_league_quit_request = 2408,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_quit_response", Value = 2409)]
    MSG_ID_league_quit_response = 2409,
    
    /// <summary>
    /// 2410 → 2411. The casing inside the identifier is kept exactly in the Name string, so a
    /// lookup by name must use it as written.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_random_leagueList_request", Value = 2410)]
    MSG_ID_league_random_leagueList_request = 2410,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_random_leagueList_response", Value = 2411)]
    MSG_ID_league_random_leagueList_response = 2411,
    
    /// <summary>
    /// 2412 → 2413 starts a run of help-related pairs that lasts through 2419.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_apply_request", Value = 2412)]
    MSG_ID_league_help_apply_request = 2412,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_apply_response", Value = 2413)]
    MSG_ID_league_help_apply_response = 2413,
    
    /// <summary>
    /// 2414 → 2415.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_list_request", Value = 2414)]
    MSG_ID_league_help_list_request = 2414,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_list_response", Value = 2415)]
    MSG_ID_league_help_list_response = 2415,
    
    /// <summary>
    /// 2416 → 2417.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_afford_request", Value = 2416)]
    MSG_ID_league_help_afford_request = 2416,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_afford_response", Value = 2417)]
    MSG_ID_league_help_afford_response = 2417,
    
    /// <summary>
    /// 2418 → 2419, the last even-request pair before the single notify at 2420.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_num_request", Value = 2418)]
    MSG_ID_league_help_num_request = 2418,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_num_response", Value = 2419)]
    MSG_ID_league_help_num_response = 2419,
    
    /// <summary>
    /// 2420 takes one number by itself. The league pairs after it start on an odd request: 2421 →
    /// 2422, and this continues up to 2448.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_time_reduce_notify", Value = 2420)]
    MSG_ID_league_help_time_reduce_notify = 2420,
    
    /// <summary>
    /// 2421 is odd and answered at 2422. This is the first pair after the shift caused by 2420.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_League_Coord_Request", Value = 2421)]
    MSG_ID_League_Coord_Request = 2421,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_League_Coord_Response", Value = 2422)]
    MSG_ID_League_Coord_Response = 2422,
    
    /// <summary>
    /// 2423 → 2424 sits inside the 2400 run although its name lacks "league". The number, not the
    /// name, places it here.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Repetition_Name_Request", Value = 2423)]
    MSG_ID_Repetition_Name_Request = 2423,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Repetition_Name_Response", Value = 2424)]
    MSG_ID_Repetition_Name_Response = 2424,
    
    /// <summary>
    /// 2425 → 2426.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Resource_Trade_Pre_Request", Value = 2425)]
    MSG_ID_Resource_Trade_Pre_Request = 2425,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Resource_Trade_Pre_Response", Value = 2426)]
    MSG_ID_Resource_Trade_Pre_Response = 2426,
    
    /// <summary>
    /// 2427 → 2428.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Set_leagueColor_Request", Value = 2427)]
    MSG_ID_Set_leagueColor_Request = 2427,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Set_leagueColor_Response", Value = 2428)]
    MSG_ID_Set_leagueColor_Response = 2428,
    
    /// <summary>
    /// 2429 → 2430.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_member_info_request", Value = 2429)]
    MSG_ID_league_member_info_request = 2429,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_member_info_response", Value = 2430)]
    MSG_ID_league_member_info_response = 2430,
    
    /// <summary>
    /// 2431 → 2432 and the following 2433 → 2434 are neighbouring pairs whose names differ by only
    /// a few words. Each keeps its own number, so they do not collide.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_rank_name_request", Value = 2431)]
    MSG_ID_set_league_rank_name_request = 2431,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_rank_name_response", Value = 2432)]
    MSG_ID_set_league_rank_name_response = 2432,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_member_rank_request", Value = 2433)]
    MSG_ID_set_league_member_rank_request = 2433,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_member_rank_response", Value = 2434)]
    MSG_ID_set_league_member_rank_response = 2434,
    
    /// <summary>
    /// 2435 → 2436.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_send_League_email_request", Value = 2435)]
    MSG_ID_send_League_email_request = 2435,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_send_League_email_response", Value = 2436)]
    MSG_ID_send_League_email_response = 2436,
    
    /// <summary>
    /// 2437 → 2438.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_name_request", Value = 2437)]
    MSG_ID_change_name_request = 2437,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_name_response", Value = 2438)]
    MSG_ID_change_name_response = 2438,
    
    /// <summary>
    /// 2439 → 2440.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_recruit_member_request", Value = 2439)]
    MSG_ID_league_recruit_member_request = 2439,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_recruit_member_response", Value = 2440)]
    MSG_ID_league_recruit_member_response = 2440,
    
    /// <summary>
    /// 2441 → 2442.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_approval_join_league_request", Value = 2441)]
    MSG_ID_approval_join_league_request = 2441,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_approval_join_league_response", Value = 2442)]
    MSG_ID_approval_join_league_response = 2442,
    
    /// <summary>
    /// 2443 → 2444.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_league_describe_request", Value = 2443)]
    MSG_ID_change_league_describe_request = 2443,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_league_describe_response", Value = 2444)]
    MSG_ID_change_league_describe_response = 2444,
    
    /// <summary>
    /// 2445 → 2446.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_apply_list_request", Value = 2445)]
    MSG_ID_league_apply_list_request = 2445,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_apply_list_response", Value = 2446)]
    MSG_ID_league_apply_list_response = 2446,
    
    /// <summary>
    /// 2447 → 2448 is the last pair before a jump. No member holds 2449 through 2459.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_apply_hero_request", Value = 2447)]
    MSG_ID_league_help_apply_hero_request = 2447,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_help_apply_hero_response", Value = 2448)]
    MSG_ID_league_help_apply_hero_response = 2448,
    
    /// <summary>
    /// The numbering restarts at 2460 with an even request answered at 2461. The earlier
    /// odd-request parity does not carry across the jump.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_get_castle_request", Value = 2460)]
    MSG_ID_league_get_castle_request = 2460,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_get_castle_response", Value = 2461)]
    MSG_ID_league_get_castle_response = 2461,
    
    /// <summary>
    /// 2462 → 2463.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_create_castle_request", Value = 2462)]
    MSG_ID_league_create_castle_request = 2462,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_create_castle_response", Value = 2463)]
    MSG_ID_league_create_castle_response = 2463,
    
    /// <summary>
    /// 2464 → 2465 continues the even-request pattern.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_attr_request", Value = 2464)]
    MSG_ID_league_attr_request = 2464,
    
    /// <summary>
    /// 2465 ends in response_ntf rather than plain response but still sits at request + 1. 2464 →
    /// 2465 is a pair by number even though the name differs from the usual form.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_attr_response_ntf", Value = 2465)]
    MSG_ID_league_attr_response_ntf = 2465,
    
    /// <summary>
    /// 2466 → 2467.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_upgrade_request", Value = 2466)]
    MSG_ID_league_upgrade_request = 2466,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_upgrade_response", Value = 2467)]
    MSG_ID_league_upgrade_response = 2467,
    
    /// <summary>
    /// 2468 → 2469.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_donate_info_request", Value = 2468)]
    MSG_ID_league_donate_info_request = 2468,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_donate_info_response", Value = 2469)]
    MSG_ID_league_donate_info_response = 2469,
    
    /// <summary>
    /// 2470 → 2471.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_build_upgrade_request", Value = 2470)]
    MSG_ID_league_build_upgrade_request = 2470,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_build_upgrade_response", Value = 2471)]
    MSG_ID_league_build_upgrade_response = 2471,
    
    /// <summary>
    /// 2472 → 2473.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_build_shop_list_request", Value = 2472)]
    MSG_ID_league_build_shop_list_request = 2472,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_build_shop_list_response", Value = 2473)]
    MSG_ID_league_build_shop_list_response = 2473,
    
    /// <summary>
    /// 2474 → 2475.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_shop_buy_item_request", Value = 2474)]
    MSG_ID_league_shop_buy_item_request = 2474,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_shop_buy_item_response", Value = 2475)]
    MSG_ID_league_shop_buy_item_response = 2475,
    
    /// <summary>
    /// 2476 → 2477.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_flag_request", Value = 2476)]
    MSG_ID_set_league_flag_request = 2476,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_flag_response", Value = 2477)]
    MSG_ID_set_league_flag_response = 2477,
    
    /// <summary>
    /// 2478 → 2479. The requestEx/responseEx forms at 2527/2528 are distinct values and are not
    /// equal to these.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_search_player_or_league_request", Value = 2478)]
    MSG_ID_search_player_or_league_request = 2478,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_search_player_or_league_response", Value = 2479)]
    MSG_ID_search_player_or_league_response = 2479,
    
    /// <summary>
    /// 2480 → 2481.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_block_player_or_league_request", Value = 2480)]
    MSG_ID_block_player_or_league_request = 2480,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_block_player_or_league_response", Value = 2481)]
    MSG_ID_block_player_or_league_response = 2481,
    
    /// <summary>
    /// 2482 → 2483.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_block_player_and_league_request", Value = 2482)]
    MSG_ID_get_block_player_and_league_request = 2482,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_block_player_and_league_response", Value = 2483)]
    MSG_ID_get_block_player_and_league_response = 2483,
    
    /// <summary>
    /// 2484 → 2485 use "alliance" in place of "league" but sit in the same run between 2483 and
    /// 2486.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_alliance_barracks_info_request", Value = 2484)]
    MSG_ID_alliance_barracks_info_request = 2484,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_alliance_barracks_info_response", Value = 2485)]
    MSG_ID_alliance_barracks_info_response = 2485,
    
    /// <summary>
    /// 2486 → 2487.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_language_request", Value = 2486)]
    MSG_ID_set_league_language_request = 2486,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_language_response", Value = 2487)]
    MSG_ID_set_league_language_response = 2487,
    
    /// <summary>
    /// 2488 → 2489.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_aid_army_request", Value = 2488)]
    MSG_ID_get_aid_army_request = 2488,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_aid_army_response", Value = 2489)]
    MSG_ID_get_aid_army_response = 2489,
    
    /// <summary>
    /// 2490 → 2491.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_aid_army_call_back_request", Value = 2490)]
    MSG_ID_aid_army_call_back_request = 2490,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_aid_army_call_back_response", Value = 2491)]
    MSG_ID_aid_army_call_back_response = 2491,
    
    /// <summary>
    /// 2492 → 2493.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_aid_army_all_repatriate_request", Value = 2492)]
    MSG_ID_aid_army_all_repatriate_request = 2492,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_aid_army_all_repatriate_response", Value = 2493)]
    MSG_ID_aid_army_all_repatriate_response = 2493,
    
    /// <summary>
    /// 2494 → 2495.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_alliance_barracks_create_arms_request", Value = 2494)]
    MSG_ID_alliance_barracks_create_arms_request = 2494,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_alliance_barracks_create_arms_response", Value = 2495)]
    MSG_ID_alliance_barracks_create_arms_response = 2495,
    
    /// <summary>
    /// 2496 → 2497.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_outside_resource_request", Value = 2496)]
    MSG_ID_outside_resource_request = 2496,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_outside_resource_response", Value = 2497)]
    MSG_ID_outside_resource_response = 2497,
    
    /// <summary>
    /// 2498 → 2499 is the last even-request pair before the single notify at 2500.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_check_aid_army_request", Value = 2498)]
    MSG_ID_check_aid_army_request = 2498,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_check_aid_army_response", Value = 2499)]
    MSG_ID_check_aid_army_response = 2499,
    
    /// <summary>
    /// 2500 takes one slot. Requests after it fall on odd numbers: 2501 → 2502, 2503 → 2504, and so
    /// on.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_aid_army_arrive_ntf", Value = 2500)]
    MSG_ID_aid_army_arrive_ntf = 2500,
    
    /// <summary>
    /// 2501 → 2502.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_target_tech_request", Value = 2501)]
    MSG_ID_set_league_target_tech_request = 2501,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_league_target_tech_response", Value = 2502)]
    MSG_ID_set_league_target_tech_response = 2502,
    
    /// <summary>
    /// 2503 → 2504. The Name string repeats the identifier letter for letter, so a lookup by name
    /// has to use this exact spelling.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_refulsh_league_system_tech_request", Value = 2503)]
    MSG_ID_refulsh_league_system_tech_request = 2503,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_refulsh_league_system_tech_response", Value = 2504)]
    MSG_ID_refulsh_league_system_tech_response = 2504,
    
    /// <summary>
    /// 2505 → 2506.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_upgrade_league_tech_request", Value = 2505)]
    MSG_ID_upgrade_league_tech_request = 2505,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_upgrade_league_tech_response", Value = 2506)]
    MSG_ID_upgrade_league_tech_response = 2506,
    
    /// <summary>
    /// 2507 → 2508.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_technology_base_info_request", Value = 2507)]
    MSG_ID_league_technology_base_info_request = 2507,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_technology_base_info_response", Value = 2508)]
    MSG_ID_league_technology_base_info_response = 2508,
    
    /// <summary>
    /// 2509 → 2510.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_all_league_technology_request", Value = 2509)]
    MSG_ID_all_league_technology_request = 2509,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_all_league_technology_response", Value = 2510)]
    MSG_ID_all_league_technology_response = 2510,
    
    /// <summary>
    /// 2511 → 2512.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_enemy_list_request", Value = 2511)]
    MSG_ID_get_league_enemy_list_request = 2511,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_enemy_list_response", Value = 2512)]
    MSG_ID_get_league_enemy_list_response = 2512,
    
    /// <summary>
    /// 2513 → 2514.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_declare_war_request", Value = 2513)]
    MSG_ID_league_declare_war_request = 2513,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_declare_war_response", Value = 2514)]
    MSG_ID_league_declare_war_response = 2514,
    
    /// <summary>
    /// 2515 → 2516.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_make_peace_request", Value = 2515)]
    MSG_ID_league_make_peace_request = 2515,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_make_peace_response", Value = 2516)]
    MSG_ID_league_make_peace_response = 2516,
    
    /// <summary>
    /// 2517 → 2518.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_peace_answer_request", Value = 2517)]
    MSG_ID_league_peace_answer_request = 2517,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_peace_answer_response", Value = 2518)]
    MSG_ID_league_peace_answer_response = 2518,
    
    /// <summary>
    /// 2519 → 2520.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_history_war_list_request", Value = 2519)]
    MSG_ID_get_league_history_war_list_request = 2519,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_history_war_list_response", Value = 2520)]
    MSG_ID_get_league_history_war_list_response = 2520,
    
    /// <summary>
    /// 2521 → 2522.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_fight_list_request", Value = 2521)]
    MSG_ID_get_league_fight_list_request = 2521,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_fight_list_response", Value = 2522)]
    MSG_ID_get_league_fight_list_response = 2522,
    
    /// <summary>
    /// 2523 → 2524 are the _ex forms of 2404/2405. They carry their own numbers, so the two forms
    /// are separate values that a check against one will not match.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_info_request_ex", Value = 2523)]
    MSG_ID_league_info_request_ex = 2523,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_info_response_ex", Value = 2524)]
    MSG_ID_league_info_response_ex = 2524,
    
    /// <summary>
    /// 2525 → 2526. The response identifier and its Name string share the same spelling, which
    /// differs from the spelling used at 2634's partner naming.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_castle_rebuild_request", Value = 2525)]
    MSG_ID_league_castle_rebuild_request = 2525,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_castle_rebuild_reponse", Value = 2526)]
    MSG_ID_league_castle_rebuild_reponse = 2526,
    
    /// <summary>
    /// 2527 → 2528 are the Ex forms of 2478/2479 and are distinct from them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_search_player_or_league_requestEx", Value = 2527)]
    MSG_ID_search_player_or_league_requestEx = 2527,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_search_player_or_league_responseEx", Value = 2528)]
    MSG_ID_search_player_or_league_responseEx = 2528,
    
    /// <summary>
    /// 2529 → 2530.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_kick_out_League_request", Value = 2529)]
    MSG_ID_kick_out_League_request = 2529,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_kick_out_League_response", Value = 2530)]
    MSG_ID_kick_out_League_response = 2530,
    
    /// <summary>
    /// 2531 → 2532.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_self_league_info_request_ex", Value = 2531)]
    MSG_ID_self_league_info_request_ex = 2531,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_self_league_info_response_ex", Value = 2532)]
    MSG_ID_self_league_info_response_ex = 2532,
    
    /// <summary>
    /// 2533 → 2534.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_transfer_request", Value = 2533)]
    MSG_ID_league_transfer_request = 2533,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_transfer_response", Value = 2534)]
    MSG_ID_league_transfer_response = 2534,
    
    /// <summary>
    /// 2535 → 2536.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_impeach_info_request", Value = 2535)]
    MSG_ID_league_impeach_info_request = 2535,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_impeach_info_response", Value = 2536)]
    MSG_ID_league_impeach_info_response = 2536,
    
    /// <summary>
    /// 2537 → 2538.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_impeach_request", Value = 2537)]
    MSG_ID_league_impeach_request = 2537,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_impeach_response", Value = 2538)]
    MSG_ID_league_impeach_response = 2538,
    
    /// <summary>
    /// 2539 → 2540.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_gift_info_request", Value = 2539)]
    MSG_ID_league_gift_info_request = 2539,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_gift_info_response", Value = 2540)]
    MSG_ID_league_gift_info_response = 2540,
    
    /// <summary>
    /// 2541 → 2542.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_open_league_gift_request", Value = 2541)]
    MSG_ID_open_league_gift_request = 2541,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_open_league_gift_response", Value = 2542)]
    MSG_ID_open_league_gift_response = 2542,
    
    /// <summary>
    /// 2543 → 2544.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_clear_league_gift_request", Value = 2543)]
    MSG_ID_clear_league_gift_request = 2543,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_clear_league_gift_response", Value = 2544)]
    MSG_ID_clear_league_gift_response = 2544,
    
    /// <summary>
    /// 2545 → 2546.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_clear_all_league_gift_request", Value = 2545)]
    MSG_ID_clear_all_league_gift_request = 2545,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_clear_all_league_gift_response", Value = 2546)]
    MSG_ID_clear_all_league_gift_response = 2546,
    
    /// <summary>
    /// 2547 → 2548.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_friend_list_request", Value = 2547)]
    MSG_ID_get_league_friend_list_request = 2547,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_league_friend_list_response", Value = 2548)]
    MSG_ID_get_league_friend_list_response = 2548,
    
    /// <summary>
    /// 2549 → 2550.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_make_friendly_request", Value = 2549)]
    MSG_ID_league_make_friendly_request = 2549,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_make_friendly_response", Value = 2550)]
    MSG_ID_league_make_friendly_response = 2550,
    
    /// <summary>
    /// 2551 → 2552.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_friendly_answer_request", Value = 2551)]
    MSG_ID_league_friendly_answer_request = 2551,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_friendly_answer_response", Value = 2552)]
    MSG_ID_league_friendly_answer_response = 2552,
    
    /// <summary>
    /// 2553 → 2554.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_relieve_friend_request", Value = 2553)]
    MSG_ID_league_relieve_friend_request = 2553,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_relieve_friend_response", Value = 2554)]
    MSG_ID_league_relieve_friend_response = 2554,
    
    /// <summary>
    /// 2555 → 2556.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_shop_record_request", Value = 2555)]
    MSG_ID_league_shop_record_request = 2555,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_shop_record_response", Value = 2556)]
    MSG_ID_league_shop_record_response = 2556,
    
    /// <summary>
    /// 2557 → 2558.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_group_shop_request", Value = 2557)]
    MSG_ID_league_group_shop_request = 2557,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_group_shop_response", Value = 2558)]
    MSG_ID_league_group_shop_response = 2558,
    
    /// <summary>
    /// 2559 → 2560.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_group_shop_join_request", Value = 2559)]
    MSG_ID_league_group_shop_join_request = 2559,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_group_shop_join_response", Value = 2560)]
    MSG_ID_league_group_shop_join_response = 2560,
    
    /// <summary>
    /// 2561 → 2562.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_group_shop_member_request", Value = 2561)]
    MSG_ID_league_group_shop_member_request = 2561,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_group_shop_member_response", Value = 2562)]
    MSG_ID_league_group_shop_member_response = 2562,
    
    /// <summary>
    /// 2563 takes one slot. The next request is therefore even: 2564 → 2565.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_recommend_league_ntf", Value = 2563)]
    MSG_ID_recommend_league_ntf = 2563,
    
    /// <summary>
    /// 2564 → 2565.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_fight_help_request", Value = 2564)]
    MSG_ID_league_fight_help_request = 2564,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_fight_help_response", Value = 2565)]
    MSG_ID_league_fight_help_response = 2565,
    
    /// <summary>
    /// 2566 is another single-slot notify, and the parity flips back: 2567 → 2568.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_fight_ntf", Value = 2566)]
    MSG_ID_league_fight_ntf = 2566,
    
    /// <summary>
    /// 2567 → 2568.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_do_fight_help_request", Value = 2567)]
    MSG_ID_league_do_fight_help_request = 2567,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_do_fight_help_response", Value = 2568)]
    MSG_ID_league_do_fight_help_response = 2568,
    
    /// <summary>
    /// 2569 → 2570. After it, no member holds 2571, and the next request resumes at the even number
    /// 2572.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_change_auto_recuit_condtion_request", Value = 2569)]
    MSG_ID_league_change_auto_recuit_condtion_request = 2569,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_change_auto_recuit_condtion_response", Value = 2570)]
    MSG_ID_league_change_auto_recuit_condtion_response = 2570,
    
    /// <summary>
    /// 2572 → 2573.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_invite_request", Value = 2572)]
    MSG_ID_league_invite_request = 2572,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_invite_response", Value = 2573)]
    MSG_ID_league_invite_response = 2573,
    
    /// <summary>
    /// 2574 → 2575.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_invite_list_request", Value = 2574)]
    MSG_ID_league_invite_list_request = 2574,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_invite_list_response", Value = 2575)]
    MSG_ID_league_invite_list_response = 2575,
    
    /// <summary>
    /// 2576 → 2577.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_be_invited_opt_request", Value = 2576)]
    MSG_ID_league_be_invited_opt_request = 2576,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_be_invited_opt_response", Value = 2577)]
    MSG_ID_league_be_invited_opt_response = 2577,
    
    /// <summary>
    /// 2578 → 2579.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_invite_player_list_request", Value = 2578)]
    MSG_ID_invite_player_list_request = 2578,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_invite_player_list_response", Value = 2579)]
    MSG_ID_invite_player_list_response = 2579,
    
    /// <summary>
    /// 2580 → 2581 is the last league pair. The next member starts a new run at 2601.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_revoke_invite_request", Value = 2580)]
    MSG_ID_revoke_invite_request = 2580,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_revoke_invite_response", Value = 2581)]
    MSG_ID_revoke_invite_response = 2581,
    
    /// <summary>
    /// The 2600 run opens with an odd request answered at 2602.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_playerinfo_request", Value = 2601)]
    MSG_ID_playerinfo_request = 2601,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_playerinfo_response", Value = 2602)]
    MSG_ID_playerinfo_response = 2602,
    
    /// <summary>
    /// 2603 → 2604.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castleinfo_request", Value = 2603)]
    MSG_ID_castleinfo_request = 2603,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castleinfo_response", Value = 2604)]
    MSG_ID_castleinfo_response = 2604,
    
    /// <summary>
    /// 2605 → 2606. The middle words of the two identifiers are spelled differently from each
    /// other, so this pair is matched by number rather than by an identical stem.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_resoure_request", Value = 2605)]
    MSG_ID_castle_resoure_request = 2605,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_resourece_response", Value = 2606)]
    MSG_ID_castle_resourece_response = 2606,
    
    /// <summary>
    /// 2607 → 2608.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_tile_build_request", Value = 2607)]
    MSG_ID_tile_build_request = 2607,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_tile_build_response", Value = 2608)]
    MSG_ID_tile_build_response = 2608,
    
    /// <summary>
    /// 2609 → 2610.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_create_levelup_building_request", Value = 2609)]
    MSG_ID_create_levelup_building_request = 2609,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_create_levelup_building_response", Value = 2610)]
    MSG_ID_create_levelup_building_response = 2610,
    
    /// <summary>
    /// 2611 → 2612.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_destroy_building_request", Value = 2611)]
    MSG_ID_destroy_building_request = 2611,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_destroy_building_response", Value = 2612)]
    MSG_ID_destroy_building_response = 2612,
    
    /// <summary>
    /// 2613 → 2614. No member holds 2615.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_unlock_tile_request", Value = 2613)]
    MSG_ID_unlock_tile_request = 2613,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_unlock_tile_response", Value = 2614)]
    MSG_ID_unlock_tile_response = 2614,
    
    /// <summary>
    /// 2616 stands alone. The request after it is odd again: 2617 → 2618.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_internal_operate_timeout_notify", Value = 2616)]
    MSG_ID_internal_operate_timeout_notify = 2616,
    
    /// <summary>
    /// 2617 → 2618.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_unlock_reward_request", Value = 2617)]
    MSG_ID_unlock_reward_request = 2617,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_unlock_reward_response", Value = 2618)]
    MSG_ID_unlock_reward_response = 2618,
    
    /// <summary>
    /// 2619 → 2620.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_actualNeed_timegold_request", Value = 2619)]
    MSG_ID_get_actualNeed_timegold_request = 2619,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_actualNeed_timegold_response", Value = 2620)]
    MSG_ID_get_actualNeed_timegold_response = 2620,
    
    /// <summary>
    /// 2621 → 2622.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_use_timegold_request", Value = 2621)]
    MSG_ID_use_timegold_request = 2621,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_use_timegold_response", Value = 2622)]
    MSG_ID_use_timegold_response = 2622,
    
    /// <summary>
    /// 2623 → 2624. As at 2465, the response slot carries a response_ntf name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_attr_request", Value = 2623)]
    MSG_ID_attr_request = 2623,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_attr_response_ntf", Value = 2624)]
    MSG_ID_attr_response_ntf = 2624,
    
    /// <summary>
    /// 2625 → 2626.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_upgrage_request", Value = 2625)]
    MSG_ID_castle_upgrage_request = 2625,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_upgrage_response", Value = 2626)]
    MSG_ID_castle_upgrage_response = 2626,
    
    /// <summary>
    /// 2627 → 2628.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_army_trap_data_request", Value = 2627)]
    MSG_ID_get_army_trap_data_request = 2627,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_army_trap_data_response", Value = 2628)]
    MSG_ID_get_army_trap_data_response = 2628,
    
    /// <summary>
    /// 2629 → 2630.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_create_fire_army_trap_request", Value = 2629)]
    MSG_ID_create_fire_army_trap_request = 2629,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_create_fire_army_trap_response", Value = 2630)]
    MSG_ID_create_fire_army_trap_response = 2630,
    
    /// <summary>
    /// 2631 → 2632. A separate single-queue pair follows later at 2659/2660.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_time_queue_request", Value = 2631)]
    MSG_ID_time_queue_request = 2631,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_time_queue_response", Value = 2632)]
    MSG_ID_time_queue_response = 2632,
    
    /// <summary>
    /// 2633 → 2634.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_rebuild_request", Value = 2633)]
    MSG_ID_castle_rebuild_request = 2633,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_rebuild_reponse", Value = 2634)]
    MSG_ID_castle_rebuild_reponse = 2634,
    
    /// <summary>
    /// 2635 → 2636.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_CreateCastle_Request", Value = 2635)]
    MSG_ID_CreateCastle_Request = 2635,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_CreateCastle_Response", Value = 2636)]
    MSG_ID_CreateCastle_Response = 2636,
    
    /// <summary>
    /// 2637 → 2638.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_SwitchCastle_Request", Value = 2637)]
    MSG_ID_SwitchCastle_Request = 2637,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_SwitchCastle_Response", Value = 2638)]
    MSG_ID_SwitchCastle_Response = 2638,
    
    /// <summary>
    /// 2639 → 2640.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_change_race_request", Value = 2639)]
    MSG_ID_castle_change_race_request = 2639,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_castle_change_race_response", Value = 2640)]
    MSG_ID_castle_change_race_response = 2640,
    
    /// <summary>
    /// 2641 is a single-slot notify. An _ex form exists separately at 2687.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_internal_operate_time_change_notify", Value = 2641)]
    MSG_ID_internal_operate_time_change_notify = 2641,
    
    /// <summary>
    /// 2642 → 2643. No member holds 2644 or 2645, and the next request is the even 2646.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_treat_army_request", Value = 2642)]
    MSG_ID_treat_army_request = 2642,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_treat_army_response", Value = 2643)]
    MSG_ID_treat_army_response = 2643,
    
    /// <summary>
    /// 2646 → 2647.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_hospital_data_request", Value = 2646)]
    MSG_ID_get_hospital_data_request = 2646,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_hospital_data_response", Value = 2647)]
    MSG_ID_get_hospital_data_response = 2647,
    
    /// <summary>
    /// 2648 → 2649.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_AllCity_army_trap_data_request", Value = 2648)]
    MSG_ID_get_AllCity_army_trap_data_request = 2648,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_AllCity_army_trap_data_response", Value = 2649)]
    MSG_ID_get_AllCity_army_trap_data_response = 2649,
    
    /// <summary>
    /// 2650 → 2651.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_build_attribute_request", Value = 2650)]
    MSG_ID_get_city_build_attribute_request = 2650,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_build_attribute_response", Value = 2651)]
    MSG_ID_get_city_build_attribute_response = 2651,
    
    /// <summary>
    /// 2652 → 2653. The matching set pair is at 2664/2665.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_config_request", Value = 2652)]
    MSG_ID_get_config_request = 2652,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_config_response", Value = 2653)]
    MSG_ID_get_config_response = 2653,
    
    /// <summary>
    /// 2654 → 2655.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_attr_comprise_request", Value = 2654)]
    MSG_ID_get_attr_comprise_request = 2654,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_attr_comprise_response", Value = 2655)]
    MSG_ID_get_attr_comprise_response = 2655,
    
    /// <summary>
    /// 2656 has no response of its own. 2656 + 1 = 2657 is AdvanceFinish_request, another request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_ClientGameReady_request", Value = 2656)]
    MSG_ID_ClientGameReady_request = 2656,
    
    /// <summary>
    /// 2657 → 2658, an odd request after the unpaired 2656.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_AdvanceFinish_request", Value = 2657)]
    MSG_ID_AdvanceFinish_request = 2657,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_AdvanceFinish_response", Value = 2658)]
    MSG_ID_AdvanceFinish_response = 2658,
    
    /// <summary>
    /// 2659 → 2660.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_single_time_queue_request", Value = 2659)]
    MSG_ID_single_time_queue_request = 2659,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_single_time_queue_response", Value = 2660)]
    MSG_ID_single_time_queue_response = 2660,
    
    /// <summary>
    /// 2661 → 2662.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_attribute_addition_request", Value = 2661)]
    MSG_ID_attribute_addition_request = 2661,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_attribute_addition_response", Value = 2662)]
    MSG_ID_attribute_addition_response = 2662,
    
    /// <summary>
    /// 2663 takes one slot. The next request is even: 2664 → 2665.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_popup_windows_ntf", Value = 2663)]
    MSG_ID_popup_windows_ntf = 2663,
    
    /// <summary>
    /// 2664 → 2665.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_config_request", Value = 2664)]
    MSG_ID_set_config_request = 2664,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_config_response", Value = 2665)]
    MSG_ID_set_config_response = 2665,
    
    /// <summary>
    /// 2666 → 2667.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_finish_event_request", Value = 2666)]
    MSG_ID_finish_event_request = 2666,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_finish_event_response", Value = 2667)]
    MSG_ID_finish_event_response = 2667,
    
    /// <summary>
    /// 2668 → 2669.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_bind_account_request", Value = 2668)]
    MSG_ID_bind_account_request = 2668,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_bind_account_response", Value = 2669)]
    MSG_ID_bind_account_response = 2669,
    
    /// <summary>
    /// 2670 → 2671.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_client_upload_request", Value = 2670)]
    MSG_ID_client_upload_request = 2670,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_client_upload_response", Value = 2671)]
    MSG_ID_client_upload_response = 2671,
    
    /// <summary>
    /// 2672 → 2673.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_mshop_info_request", Value = 2672)]
    MSG_ID_mshop_info_request = 2672,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_mshop_info_response", Value = 2673)]
    MSG_ID_mshop_info_response = 2673,
    
    /// <summary>
    /// 2674 → 2675.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buy_mshop_item_request", Value = 2674)]
    MSG_ID_buy_mshop_item_request = 2674,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buy_mshop_item_response", Value = 2675)]
    MSG_ID_buy_mshop_item_response = 2675,
    
    /// <summary>
    /// 2676 and 2677 are two single-slot notifies in a row, so parity does not flip. The next
    /// request is the even 2678.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_mshop_info_ntf", Value = 2676)]
    MSG_ID_mshop_info_ntf = 2676,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_finish_Battle_ntf", Value = 2677)]
    MSG_ID_finish_Battle_ntf = 2677,
    
    /// <summary>
    /// 2678 → 2679.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_flush_mshop_request", Value = 2678)]
    MSG_ID_flush_mshop_request = 2678,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_flush_mshop_response", Value = 2679)]
    MSG_ID_flush_mshop_response = 2679,
    
    /// <summary>
    /// 2680 takes one slot. The request after it is odd: 2681 → 2682.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_offline_info_ntf", Value = 2680)]
    MSG_ID_offline_info_ntf = 2680,
    
    /// <summary>
    /// 2681 → 2682.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mill_reward_request", Value = 2681)]
    MSG_ID_get_mill_reward_request = 2681,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mill_reward_response", Value = 2682)]
    MSG_ID_get_mill_reward_response = 2682,
    
    /// <summary>
    /// 2683 → 2684.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mill_info_request", Value = 2683)]
    MSG_ID_get_mill_info_request = 2683,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mill_info_response", Value = 2684)]
    MSG_ID_get_mill_info_response = 2684,
    
    /// <summary>
    /// 2685 → 2686.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_train_army_request", Value = 2685)]
    MSG_ID_get_train_army_request = 2685,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_train_army_response", Value = 2686)]
    MSG_ID_get_train_army_response = 2686,
    
    /// <summary>
    /// 2687 is the _ex form of 2641 and a different value. The request after it is the even 2688.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_internal_operate_time_change_notify_ex", Value = 2687)]
    MSG_ID_internal_operate_time_change_notify_ex = 2687,
    
    /// <summary>
    /// 2688 → 2689.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_unlock_building_request", Value = 2688)]
    MSG_ID_unlock_building_request = 2688,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_unlock_building_response", Value = 2689)]
    MSG_ID_unlock_building_response = 2689,
    
    /// <summary>
    /// 2690 → 2691.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_make_material_request", Value = 2690)]
    MSG_ID_make_material_request = 2690,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_make_material_response", Value = 2691)]
    MSG_ID_make_material_response = 2691,
    
    /// <summary>
    /// 2692 → 2693.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_make_material_info_request", Value = 2692)]
    MSG_ID_make_material_info_request = 2692,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_make_material_info_response", Value = 2693)]
    MSG_ID_make_material_info_response = 2693,
    
    /// <summary>
    /// 2694 → 2695.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_building_request", Value = 2694)]
    MSG_ID_change_building_request = 2694,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_building_response", Value = 2695)]
    MSG_ID_change_building_response = 2695,
    
    /// <summary>
    /// 2696 → 2697. The response identifier contains a double underscore, which the Name string
    /// repeats.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_client_action_request", Value = 2696)]
    MSG_ID_client_action_request = 2696,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_client_action__response", Value = 2697)]
    MSG_ID_client_action__response = 2697,
    
    /// <summary>
    /// The 2700 run starts at 2701 with an odd request. 2698 through 2700 have no member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Enter_Map_Request", Value = 2701)]
    MSG_ID_Enter_Map_Request = 2701,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Enter_Map_Response", Value = 2702)]
    MSG_ID_Enter_Map_Response = 2702,
    
    /// <summary>
    /// 2703 → 2704.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Move_Map_Request", Value = 2703)]
    MSG_ID_Move_Map_Request = 2703,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Move_Map_Response", Value = 2704)]
    MSG_ID_Move_Map_Response = 2704,
    
    /// <summary>
    /// 2705 → 2706.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Leave_Map_Request", Value = 2705)]
    MSG_ID_Leave_Map_Request = 2705,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Leave_Map_Response", Value = 2706)]
    MSG_ID_Leave_Map_Response = 2706,
    
    /// <summary>
    /// 2707 and 2708 are single-slot notifies side by side. The request after them is the odd 2709.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_New_MapObj_Notify", Value = 2707)]
    MSG_ID_New_MapObj_Notify = 2707,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Change_MapObj_Notify", Value = 2708)]
    MSG_ID_Change_MapObj_Notify = 2708,
    
    /// <summary>
    /// 2709 → 2710.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Marching_Request", Value = 2709)]
    MSG_ID_Marching_Request = 2709,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Marching_Response", Value = 2710)]
    MSG_ID_Marching_Response = 2710,
    
    /// <summary>
    /// 2711 and 2712 are consecutive notifies, leaving the next request odd: 2713 → 2714.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Marchinging_Event_Notify", Value = 2711)]
    MSG_ID_Marchinging_Event_Notify = 2711,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_marchinging_speedup_notify", Value = 2712)]
    MSG_ID_marchinging_speedup_notify = 2712,
    
    /// <summary>
    /// 2713 → 2714.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_marching_return_request", Value = 2713)]
    MSG_ID_marching_return_request = 2713,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_marching_return_response", Value = 2714)]
    MSG_ID_marching_return_response = 2714,
    
    /// <summary>
    /// 2715 and 2716 are two more single-slot notifies. 2717 → 2718 follows.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_obj_disappear_notify", Value = 2715)]
    MSG_ID_obj_disappear_notify = 2715,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_marching_return_notify", Value = 2716)]
    MSG_ID_marching_return_notify = 2716,
    
    /// <summary>
    /// 2717 → 2718.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Info_Request", Value = 2717)]
    MSG_ID_March_Info_Request = 2717,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Info_Response", Value = 2718)]
    MSG_ID_March_Info_Response = 2718,
    
    /// <summary>
    /// 2719 and 2720 are consecutive notifies. 2721 → 2722 follows.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Marchinging_Event_Self_Notify", Value = 2719)]
    MSG_ID_Marchinging_Event_Self_Notify = 2719,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Marchinging_Event_Related_Notify", Value = 2720)]
    MSG_ID_Marchinging_Event_Related_Notify = 2720,
    
    /// <summary>
    /// 2721 → 2722.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_MapPoint_Detail_Request", Value = 2721)]
    MSG_ID_MapPoint_Detail_Request = 2721,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_MapPoint_Detail_Response", Value = 2722)]
    MSG_ID_MapPoint_Detail_Response = 2722,
    
    /// <summary>
    /// 2723 through 2726 are four single-slot notifies in a row. Because four is even, the next
    /// request is still odd: 2727 → 2728.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Fight_Report_Ntf", Value = 2723)]
    MSG_ID_Fight_Report_Ntf = 2723,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Castle_Move_Out_Ntf", Value = 2724)]
    MSG_ID_Castle_Move_Out_Ntf = 2724,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Castle_Move_In_Ntf", Value = 2725)]
    MSG_ID_Castle_Move_In_Ntf = 2725,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Castle_Move_Self_Ntf", Value = 2726)]
    MSG_ID_Castle_Move_Self_Ntf = 2726,
    
    /// <summary>
    /// 2727 → 2728.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_CollectType_Request", Value = 2727)]
    MSG_ID_Get_CollectType_Request = 2727,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_CollectType_Response", Value = 2728)]
    MSG_ID_Get_CollectType_Response = 2728,
    
    /// <summary>
    /// 2729 → 2730.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Op_CollectType_Request", Value = 2729)]
    MSG_ID_Op_CollectType_Request = 2729,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Op_CollectType_Response", Value = 2730)]
    MSG_ID_Op_CollectType_Response = 2730,
    
    /// <summary>
    /// 2731 → 2732.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_TarPoint_Request", Value = 2731)]
    MSG_ID_Get_TarPoint_Request = 2731,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_TarPoint_Response", Value = 2732)]
    MSG_ID_Get_TarPoint_Response = 2732,
    
    /// <summary>
    /// 2733 and 2734 are two notifies. 2735 → 2736 follows.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Alarm_Notify", Value = 2733)]
    MSG_ID_March_Alarm_Notify = 2733,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Change_Alarm_Notify", Value = 2734)]
    MSG_ID_March_Change_Alarm_Notify = 2734,
    
    /// <summary>
    /// 2735 → 2736.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Spy_Info_Request", Value = 2735)]
    MSG_ID_March_Spy_Info_Request = 2735,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Spy_Info_Response", Value = 2736)]
    MSG_ID_March_Spy_Info_Response = 2736,
    
    /// <summary>
    /// 2737 → 2738.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Map_March_Request", Value = 2737)]
    MSG_ID_Map_March_Request = 2737,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Map_March_Response", Value = 2738)]
    MSG_ID_Map_March_Response = 2738,
    
    /// <summary>
    /// 2739 → 2740.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Create_Mass_Request", Value = 2739)]
    MSG_ID_Create_Mass_Request = 2739,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Create_Mass_Response", Value = 2740)]
    MSG_ID_Create_Mass_Response = 2740,
    
    /// <summary>
    /// 2741 → 2742.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Mass_Request", Value = 2741)]
    MSG_ID_Get_Mass_Request = 2741,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Mass_Response", Value = 2742)]
    MSG_ID_Get_Mass_Response = 2742,
    
    /// <summary>
    /// 2743 → 2744.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Join_Mass_Request", Value = 2743)]
    MSG_ID_Join_Mass_Request = 2743,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Join_Mass_Response", Value = 2744)]
    MSG_ID_Join_Mass_Response = 2744,
    
    /// <summary>
    /// 2745 → 2746.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Mass_Operation_Request", Value = 2745)]
    MSG_ID_Mass_Operation_Request = 2745,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Mass_Operation_Response", Value = 2746)]
    MSG_ID_Mass_Operation_Response = 2746,
    
    /// <summary>
    /// 2747 → 2748. The identifier spelling is kept exactly in the Name string.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Targert_Mapinfo_Request", Value = 2747)]
    MSG_ID_Get_Targert_Mapinfo_Request = 2747,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Targert_Mapinfo_Response", Value = 2748)]
    MSG_ID_Get_Targert_Mapinfo_Response = 2748,
    
    /// <summary>
    /// 2749 → 2750.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_MapView_Request", Value = 2749)]
    MSG_ID_Get_MapView_Request = 2749,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_MapView_Response", Value = 2750)]
    MSG_ID_Get_MapView_Response = 2750,
    
    /// <summary>
    /// 2751 → 2752.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_LeagueCastle_Empty_Point_Request", Value = 2751)]
    MSG_ID_Get_LeagueCastle_Empty_Point_Request = 2751,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_LeagueCastle_Empty_Point_Response", Value = 2752)]
    MSG_ID_Get_LeagueCastle_Empty_Point_Response = 2752,
    
    /// <summary>
    /// 2753 → 2754.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Zone_Army_Request", Value = 2753)]
    MSG_ID_Get_Zone_Army_Request = 2753,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Zone_Army_Response", Value = 2754)]
    MSG_ID_Get_Zone_Army_Response = 2754,
    
    /// <summary>
    /// 2755 → 2756. This is a separate pair from Get_TarPoint at 2731/2732.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Find_TarPoint_Request", Value = 2755)]
    MSG_ID_Find_TarPoint_Request = 2755,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Find_TarPoint_Response", Value = 2756)]
    MSG_ID_Find_TarPoint_Response = 2756,
    
    /// <summary>
    /// 2757 → 2758.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Goon_Request", Value = 2757)]
    MSG_ID_March_Goon_Request = 2757,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_March_Goon_Response", Value = 2758)]
    MSG_ID_March_Goon_Response = 2758,
    
    /// <summary>
    /// 2759 → 2760.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Find_Empty_Cell_Point_Request", Value = 2759)]
    MSG_ID_Find_Empty_Cell_Point_Request = 2759,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Find_Empty_Cell_Point_Response", Value = 2760)]
    MSG_ID_Find_Empty_Cell_Point_Response = 2760,
    
    /// <summary>
    /// 2761 → 2762.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_check_move_city_request", Value = 2761)]
    MSG_ID_check_move_city_request = 2761,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_check_move_city_response", Value = 2762)]
    MSG_ID_check_move_city_response = 2762,
    
    /// <summary>
    /// 2763 → 2764 is the last map pair. Nothing is defined from 2765 to 2799.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_check_open_peace_request", Value = 2763)]
    MSG_ID_check_open_peace_request = 2763,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_check_open_peace_response", Value = 2764)]
    MSG_ID_check_open_peace_response = 2764,
    
    /// <summary>
    /// The 2800 run starts with an even request answered at 2801.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Skill_Unlock_Request", Value = 2800)]
    MSG_ID_Magic_Skill_Unlock_Request = 2800,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Skill_Unlock_Response", Value = 2801)]
    MSG_ID_Magic_Skill_Unlock_Response = 2801,
    
    /// <summary>
    /// 2802 → 2803.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Skill_Upgrade_Request", Value = 2802)]
    MSG_ID_Magic_Skill_Upgrade_Request = 2802,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Skill_Upgrade_Response", Value = 2803)]
    MSG_ID_Magic_Skill_Upgrade_Response = 2803,
    
    /// <summary>
    /// 2804 → 2805.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Tower_Skill_Prepare_Request", Value = 2804)]
    MSG_ID_Magic_Tower_Skill_Prepare_Request = 2804,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Tower_Skill_Prepare_Response", Value = 2805)]
    MSG_ID_Magic_Tower_Skill_Prepare_Response = 2805,
    
    /// <summary>
    /// 2806 → 2807.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Strength_Devour_Request", Value = 2806)]
    MSG_ID_Magic_Strength_Devour_Request = 2806,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Strength_Devour_Response", Value = 2807)]
    MSG_ID_Magic_Strength_Devour_Response = 2807,
    
    /// <summary>
    /// 2808 → 2809.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Self_Magic_Info_Request", Value = 2808)]
    MSG_ID_Self_Magic_Info_Request = 2808,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Self_Magic_Info_Response", Value = 2809)]
    MSG_ID_Self_Magic_Info_Response = 2809,
    
    /// <summary>
    /// 2810 → 2811.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Tower_Skill_Release_Request", Value = 2810)]
    MSG_ID_Magic_Tower_Skill_Release_Request = 2810,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Tower_Skill_Release_Response", Value = 2811)]
    MSG_ID_Magic_Tower_Skill_Release_Response = 2811,
    
    /// <summary>
    /// 2812 → 2813.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Castle_Magic_Detail_Info_Request", Value = 2812)]
    MSG_ID_Castle_Magic_Detail_Info_Request = 2812,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Castle_Magic_Detail_Info_Response", Value = 2813)]
    MSG_ID_Castle_Magic_Detail_Info_Response = 2813,
    
    /// <summary>
    /// 2814 and 2815 are two single-slot notifies. The next request stays even: 2816 → 2817.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Castle_Magic_Event_Notify", Value = 2814)]
    MSG_ID_Castle_Magic_Event_Notify = 2814,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Castle_Magic_Finish_Prepare_Notify", Value = 2815)]
    MSG_ID_Castle_Magic_Finish_Prepare_Notify = 2815,
    
    /// <summary>
    /// 2816 → 2817 ends the 2800 run. The next value is 2850.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Self_Release_Magic_Info_Request", Value = 2816)]
    MSG_ID_Self_Release_Magic_Info_Request = 2816,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Self_Release_Magic_Info_Response", Value = 2817)]
    MSG_ID_Self_Release_Magic_Info_Response = 2817,
    
    /// <summary>
    /// 2850 → 2851. The two identifiers differ in the case of "info", but they pair by number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Self_buff_info_Request", Value = 2850)]
    MSG_ID_Self_buff_info_Request = 2850,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Self_buff_Info_Response", Value = 2851)]
    MSG_ID_Self_buff_Info_Response = 2851,
    
    /// <summary>
    /// 2852 → 2853.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Card_Stars_Time_Request", Value = 2852)]
    MSG_ID_Get_Card_Stars_Time_Request = 2852,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Card_Stars_Time_Response", Value = 2853)]
    MSG_ID_Get_Card_Stars_Time_Response = 2853,
    
    /// <summary>
    /// 2854 → 2855. The two identifiers differ in their middle words, so the pairing rests on the
    /// number alone.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Delete_Card_From_Ready_Request", Value = 2854)]
    MSG_ID_Delete_Card_From_Ready_Request = 2854,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Delete_Card_From_Response", Value = 2855)]
    MSG_ID_Delete_Card_From_Response = 2855,
    
    /// <summary>
    /// 2856 → 2857.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Level_UpGarde_Request", Value = 2856)]
    MSG_ID_Magic_Level_UpGarde_Request = 2856,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Magic_Level_UpGarde_Response", Value = 2857)]
    MSG_ID_Magic_Level_UpGarde_Response = 2857,
    
    /// <summary>
    /// 2858 → 2859.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Card_Help_Info_Request", Value = 2858)]
    MSG_ID_Get_Card_Help_Info_Request = 2858,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Card_Help_Info_Response", Value = 2859)]
    MSG_ID_Get_Card_Help_Info_Response = 2859,
    
    /// <summary>
    /// 2860 → 2861.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_If_Card_Can_Used_Request", Value = 2860)]
    MSG_ID_If_Card_Can_Used_Request = 2860,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_If_Card_Can_Used_Response", Value = 2861)]
    MSG_ID_If_Card_Can_Used_Response = 2861,
    
    /// <summary>
    /// 2862 → 2863.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Box_Info_Request", Value = 2862)]
    MSG_ID_Get_Magic_Box_Info_Request = 2862,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Box_Info_Response", Value = 2863)]
    MSG_ID_Get_Magic_Box_Info_Response = 2863,
    
    /// <summary>
    /// 2864 → 2865.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Open_Magic_Box_Request", Value = 2864)]
    MSG_ID_Open_Magic_Box_Request = 2864,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Open_Magic_Box_Response", Value = 2865)]
    MSG_ID_Open_Magic_Box_Response = 2865,
    
    /// <summary>
    /// 2866 → 2867.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buyusebox_Request", Value = 2866)]
    MSG_ID_buyusebox_Request = 2866,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buyusebox_Response", Value = 2867)]
    MSG_ID_buyusebox_Response = 2867,
    
    /// <summary>
    /// 2868 is a response with no request just below it. 2867 is buyusebox_Response, so subtracting
    /// 1 from this value does not lead to a request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Self_City_Buff_Response", Value = 2868)]
    MSG_ID_Self_City_Buff_Response = 2868,
    
    /// <summary>
    /// 2869 → 2870, an odd request after the unpaired 2868.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Record_Request", Value = 2869)]
    MSG_ID_Get_Magic_Record_Request = 2869,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Record_Response", Value = 2870)]
    MSG_ID_Get_Magic_Record_Response = 2870,
    
    /// <summary>
    /// 2871 → 2872 ends this run. The next value is 2900.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Check_Card_Release_Request", Value = 2871)]
    MSG_ID_Check_Card_Release_Request = 2871,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Check_Card_Release_Response", Value = 2872)]
    MSG_ID_Check_Card_Release_Response = 2872,
    
    /// <summary>
    /// 2900 → 2901, an even request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_all_technologyinfo_request", Value = 2900)]
    MSG_ID_all_technologyinfo_request = 2900,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_all_technologyinfo_response", Value = 2901)]
    MSG_ID_all_technologyinfo_response = 2901,
    
    /// <summary>
    /// 2902 → 2903 is the whole rest of the 2900 run. The next value is 3001.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_develop_technology_request", Value = 2902)]
    MSG_ID_develop_technology_request = 2902,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_develop_technology_response", Value = 2903)]
    MSG_ID_develop_technology_response = 2903,
    
    /// <summary>
    /// The mail run opens at 3001 with an odd request answered at 3002.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_new_mail_count_request", Value = 3001)]
    MSG_ID_get_new_mail_count_request = 3001,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_new_mail_count_response", Value = 3002)]
    MSG_ID_get_new_mail_count_response = 3002,
    
    /// <summary>
    /// 3003 → 3004. The ex form at 3103/3104 is a separate value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_request", Value = 3003)]
    MSG_ID_get_mail_request = 3003,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_response", Value = 3004)]
    MSG_ID_get_mail_response = 3004,
    
    /// <summary>
    /// 3005 → 3006. No member holds 3007.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_op_mail_request", Value = 3005)]
    MSG_ID_op_mail_request = 3005,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_op_mail_response", Value = 3006)]
    MSG_ID_op_mail_response = 3006,
    
    /// <summary>
    /// 3008 takes one slot, and the next request is odd: 3009 → 3010.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_op_mail_notify", Value = 3008)]
    MSG_ID_op_mail_notify = 3008,
    
    /// <summary>
    /// 3009 → 3010.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_op_person_request", Value = 3009)]
    MSG_ID_op_person_request = 3009,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_op_person_response", Value = 3010)]
    MSG_ID_op_person_response = 3010,
    
    /// <summary>
    /// 3011 → 3012.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_type_mail_request", Value = 3011)]
    MSG_ID_get_type_mail_request = 3011,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_type_mail_response", Value = 3012)]
    MSG_ID_get_type_mail_response = 3012,
    
    /// <summary>
    /// 3013 → 3014.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_confirm_userName_request", Value = 3013)]
    MSG_ID_confirm_userName_request = 3013,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_confirm_userName_response", Value = 3014)]
    MSG_ID_confirm_userName_response = 3014,
    
    /// <summary>
    /// 3015 → 3016. The league-wide counterpart is at 2435/2436.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_send_email_request", Value = 3015)]
    MSG_ID_send_email_request = 3015,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_send_email_response", Value = 3016)]
    MSG_ID_send_email_response = 3016,
    
    /// <summary>
    /// 3017 → 3018.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_data_request", Value = 3017)]
    MSG_ID_get_mail_data_request = 3017,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_data_response", Value = 3018)]
    MSG_ID_get_mail_data_response = 3018,
    
    /// <summary>
    /// 3019 → 3020.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_reward_request", Value = 3019)]
    MSG_ID_get_mail_reward_request = 3019,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_reward_response", Value = 3020)]
    MSG_ID_get_mail_reward_response = 3020,
    
    /// <summary>
    /// 3021 → 3022. The next value jumps to 3103.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_many_mail_reward_request", Value = 3021)]
    MSG_ID_get_many_mail_reward_request = 3021,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_many_mail_reward_response", Value = 3022)]
    MSG_ID_get_many_mail_reward_response = 3022,
    
    /// <summary>
    /// 3103 → 3104 follow a gap from 3023 to 3102. They are distinct from 3003/3004.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_ex_request", Value = 3103)]
    MSG_ID_get_mail_ex_request = 3103,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_ex_response", Value = 3104)]
    MSG_ID_get_mail_ex_response = 3104,
    
    /// <summary>
    /// 3115 → 3116 come after another gap, 3105 to 3114.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_one_mail_request", Value = 3115)]
    MSG_ID_get_one_mail_request = 3115,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_one_mail_response", Value = 3116)]
    MSG_ID_get_one_mail_response = 3116,
    
    /// <summary>
    /// 3117 → 3118, the ex form of 3017/3018.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_data_ex_request", Value = 3117)]
    MSG_ID_get_mail_data_ex_request = 3117,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_data_ex_response", Value = 3118)]
    MSG_ID_get_mail_data_ex_response = 3118,
    
    /// <summary>
    /// 3119 → 3120 ends the mail run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_placard_request", Value = 3119)]
    MSG_ID_get_mail_placard_request = 3119,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_mail_placard_response", Value = 3120)]
    MSG_ID_get_mail_placard_response = 3120,
    
    /// <summary>
    /// The 3200 run opens with an even request answered at 3201.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_GetPlayerItem_Request", Value = 3200)]
    MSG_ID_GetPlayerItem_Request = 3200,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_GetPlayerItem_Response", Value = 3201)]
    MSG_ID_GetPlayerItem_Response = 3201,
    
    /// <summary>
    /// 3202 → 3203. Nothing is defined from 3204 to 3209.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_UseItem_Request", Value = 3202)]
    MSG_ID_UseItem_Request = 3202,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_UseItem_Response", Value = 3203)]
    MSG_ID_UseItem_Response = 3203,
    
    /// <summary>
    /// 3210 → 3211. The response identifier ends in "Respons", and the Name string uses the same
    /// spelling.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buyItem_Request", Value = 3210)]
    MSG_ID_buyItem_Request = 3210,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buyItem_Respons", Value = 3211)]
    MSG_ID_buyItem_Respons = 3211,
    
    /// <summary>
    /// 3212 → 3213.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buyItemUse_Request", Value = 3212)]
    MSG_ID_buyItemUse_Request = 3212,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buyItemUse_Respons", Value = 3213)]
    MSG_ID_buyItemUse_Respons = 3213,
    
    /// <summary>
    /// 3214 → 3215. After it, 3216 through 3219 are undefined.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_reward_info_request", Value = 3214)]
    MSG_ID_get_reward_info_request = 3214,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_reward_info_response", Value = 3215)]
    MSG_ID_get_reward_info_response = 3215,
    
    /// <summary>
    /// 3220 takes one slot, and the next request is odd: 3221 → 3222.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_send_reward_info_ntf", Value = 3220)]
    MSG_ID_send_reward_info_ntf = 3220,
    
    /// <summary>
    /// 3221 → 3222.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Operation_Equip_Request", Value = 3221)]
    MSG_ID_Operation_Equip_Request = 3221,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Operation_Equip_Response", Value = 3222)]
    MSG_ID_Operation_Equip_Response = 3222,
    
    /// <summary>
    /// 3223 → 3224.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Equipment_list_Request", Value = 3223)]
    MSG_ID_Get_Equipment_list_Request = 3223,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Equipment_list_Response", Value = 3224)]
    MSG_ID_Get_Equipment_list_Response = 3224,
    
    /// <summary>
    /// 3225 → 3226.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_item_composite_request", Value = 3225)]
    MSG_ID_item_composite_request = 3225,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_item_composite_response", Value = 3226)]
    MSG_ID_item_composite_response = 3226,
    
    /// <summary>
    /// 3227 → 3228. The equipment-specific pair is at 3235/3236.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_item_decompose_request", Value = 3227)]
    MSG_ID_item_decompose_request = 3227,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_item_decompose_response", Value = 3228)]
    MSG_ID_item_decompose_response = 3228,
    
    /// <summary>
    /// 3229 → 3230.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_equipment_enchantment_request", Value = 3229)]
    MSG_ID_equipment_enchantment_request = 3229,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_equipment_enchantment_response", Value = 3230)]
    MSG_ID_equipment_enchantment_response = 3230,
    
    /// <summary>
    /// 3231 → 3232, with the reverse pair at 3233/3234.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_add_gem_request", Value = 3231)]
    MSG_ID_add_gem_request = 3231,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_add_gem_response", Value = 3232)]
    MSG_ID_add_gem_response = 3232,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_remove_gem_request", Value = 3233)]
    MSG_ID_remove_gem_request = 3233,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_remove_gem_response", Value = 3234)]
    MSG_ID_remove_gem_response = 3234,
    
    /// <summary>
    /// 3235 → 3236 ends the 3200 run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_equip_decompose_request", Value = 3235)]
    MSG_ID_equip_decompose_request = 3235,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_equip_decompose_response", Value = 3236)]
    MSG_ID_equip_decompose_response = 3236,
    
    /// <summary>
    /// The 3300 run opens with an odd request answered at 3302.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_hero_request", Value = 3301)]
    MSG_ID_get_hero_request = 3301,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_hero_response", Value = 3302)]
    MSG_ID_get_hero_response = 3302,
    
    /// <summary>
    /// 3303 → 3304.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_hero_equip_request", Value = 3303)]
    MSG_ID_get_hero_equip_request = 3303,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_hero_equip_response", Value = 3304)]
    MSG_ID_get_hero_equip_response = 3304,
    
    /// <summary>
    /// 3305 → 3306, paired in meaning with 3307/3308.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_put_on_equip_request", Value = 3305)]
    MSG_ID_put_on_equip_request = 3305,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_put_on_equip_response", Value = 3306)]
    MSG_ID_put_on_equip_response = 3306,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_take_off_equip_request", Value = 3307)]
    MSG_ID_take_off_equip_request = 3307,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_take_off_equip_response", Value = 3308)]
    MSG_ID_take_off_equip_response = 3308,
    
    /// <summary>
    /// 3309 → 3310.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_herojob_request", Value = 3309)]
    MSG_ID_set_herojob_request = 3309,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_herojob_response", Value = 3310)]
    MSG_ID_set_herojob_response = 3310,
    
    /// <summary>
    /// 3311 → 3312.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_property_request", Value = 3311)]
    MSG_ID_hero_property_request = 3311,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_property_response", Value = 3312)]
    MSG_ID_hero_property_response = 3312,
    
    /// <summary>
    /// 3313 → 3314.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_add_skillpoint_request", Value = 3313)]
    MSG_ID_hero_add_skillpoint_request = 3313,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_add_skillpoint_response", Value = 3314)]
    MSG_ID_hero_add_skillpoint_response = 3314,
    
    /// <summary>
    /// 3315 → 3316.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_job_unlock_request", Value = 3315)]
    MSG_ID_hero_job_unlock_request = 3315,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_job_unlock_response", Value = 3316)]
    MSG_ID_hero_job_unlock_response = 3316,
    
    /// <summary>
    /// 3317 → 3318.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_job_info_request", Value = 3317)]
    MSG_ID_hero_job_info_request = 3317,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_hero_job_info_response", Value = 3318)]
    MSG_ID_hero_job_info_response = 3318,
    
    /// <summary>
    /// 3319 → 3320.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_prison_hero_info_request", Value = 3319)]
    MSG_ID_prison_hero_info_request = 3319,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_prison_hero_info_response", Value = 3320)]
    MSG_ID_prison_hero_info_response = 3320,
    
    /// <summary>
    /// 3321 → 3322 ends the 3300 run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_release_hero_request", Value = 3321)]
    MSG_ID_release_hero_request = 3321,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_release_hero_response", Value = 3322)]
    MSG_ID_release_hero_response = 3322,
    
    /// <summary>
    /// 3401 → 3402.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_ReserveService_request", Value = 3401)]
    MSG_ID_get_ReserveService_request = 3401,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_ReserveService_response", Value = 3402)]
    MSG_ID_get_ReserveService_response = 3402,
    
    /// <summary>
    /// 3403 → 3404 is the whole rest of the 3400 run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_callup_request", Value = 3403)]
    MSG_ID_callup_request = 3403,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_callup_response", Value = 3404)]
    MSG_ID_callup_response = 3404,
    
    /// <summary>
    /// 3501 → 3502.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_task_request", Value = 3501)]
    MSG_ID_task_request = 3501,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_task_response", Value = 3502)]
    MSG_ID_task_response = 3502,
    
    /// <summary>
    /// 3503 → 3504. No member holds 3505.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_task_reward_request", Value = 3503)]
    MSG_ID_task_reward_request = 3503,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_task_reward_response", Value = 3504)]
    MSG_ID_task_reward_response = 3504,
    
    /// <summary>
    /// 3506 takes one slot. The next request is odd: 3507 → 3508.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_task_change_ntf", Value = 3506)]
    MSG_ID_task_change_ntf = 3506,
    
    /// <summary>
    /// 3507 → 3508.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_daily_task_request", Value = 3507)]
    MSG_ID_daily_task_request = 3507,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_daily_task_response", Value = 3508)]
    MSG_ID_daily_task_response = 3508,
    
    /// <summary>
    /// 3509 → 3510.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_dailytask_op_request", Value = 3509)]
    MSG_ID_dailytask_op_request = 3509,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_dailytask_op_response", Value = 3510)]
    MSG_ID_dailytask_op_response = 3510,
    
    /// <summary>
    /// 3511 → 3512 ends the task run. The next value is 4001.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_dailytask_brief_request", Value = 3511)]
    MSG_ID_dailytask_brief_request = 3511,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_dailytask_brief_response", Value = 3512)]
    MSG_ID_dailytask_brief_response = 3512,
    
    /// <summary>
    /// 4001 → 4002.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_save_currentguide_request", Value = 4001)]
    MSG_ID_save_currentguide_request = 4001,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_save_currentguide_response", Value = 4002)]
    MSG_ID_save_currentguide_response = 4002,
    
    /// <summary>
    /// 4003 → 4004.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_save_story_request", Value = 4003)]
    MSG_ID_save_story_request = 4003,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_save_story_response", Value = 4004)]
    MSG_ID_save_story_response = 4004,
    
    /// <summary>
    /// 4005 → 4006. The response identifier starts with an extra letter that the request lacks, so
    /// the pairing is by number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_currentguide_flag_request", Value = 4005)]
    MSG_ID_currentguide_flag_request = 4005,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_scurrentguide_flag_response", Value = 4006)]
    MSG_ID_scurrentguide_flag_response = 4006,
    
    /// <summary>
    /// 4007 → 4008.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_need_award_request", Value = 4007)]
    MSG_ID_need_award_request = 4007,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_need_award_response", Value = 4008)]
    MSG_ID_need_award_response = 4008,
    
    /// <summary>
    /// 4009 → 4010.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_save_trigger_request", Value = 4009)]
    MSG_ID_save_trigger_request = 4009,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_save_trigger_response", Value = 4010)]
    MSG_ID_save_trigger_response = 4010,
    
    /// <summary>
    /// 4011 → 4012.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_trigger_list_request", Value = 4011)]
    MSG_ID_get_trigger_list_request = 4011,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_trigger_list_response", Value = 4012)]
    MSG_ID_get_trigger_list_response = 4012,
    
    /// <summary>
    /// 4101 → 4102. No member holds 4103.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_chat_request", Value = 4101)]
    MSG_ID_chat_request = 4101,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_chat_response", Value = 4102)]
    MSG_ID_chat_response = 4102,
    
    /// <summary>
    /// 4104 takes one slot, and the next request is even: 4105 → 4106.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_chat_ntf", Value = 4104)]
    MSG_ID_chat_ntf = 4104,
    
    /// <summary>
    /// 4105 → 4106.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_chat_history_request", Value = 4105)]
    MSG_ID_chat_history_request = 4105,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_chat_history_response", Value = 4106)]
    MSG_ID_chat_history_response = 4106,
    
    /// <summary>
    /// 4150 stands alone, with no neighbours from 4107 to 4160.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_system_announcement_ntf", Value = 4150)]
    MSG_ID_system_announcement_ntf = 4150,
    
    /// <summary>
    /// 4161 → 4162.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_FriendList_Request", Value = 4161)]
    MSG_ID_FriendList_Request = 4161,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_FriendList_Response", Value = 4162)]
    MSG_ID_FriendList_Response = 4162,
    
    /// <summary>
    /// 4163 → 4164.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Add_Friend_Request", Value = 4163)]
    MSG_ID_Add_Friend_Request = 4163,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Add_Friend_Response", Value = 4164)]
    MSG_ID_Add_Friend_Response = 4164,
    
    /// <summary>
    /// 4165 → 4166.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Del_Friend_Request", Value = 4165)]
    MSG_ID_Del_Friend_Request = 4165,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Del_Friend_Response", Value = 4166)]
    MSG_ID_Del_Friend_Response = 4166,
    
    /// <summary>
    /// 4167 and 4168 are two single-slot notifies. 4169 → 4170 follows with an odd request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_New_Friend_Ntf", Value = 4167)]
    MSG_ID_New_Friend_Ntf = 4167,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Friend_State_Ntf", Value = 4168)]
    MSG_ID_Friend_State_Ntf = 4168,
    
    /// <summary>
    /// 4169 → 4170.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Allow_Friend_Request", Value = 4169)]
    MSG_ID_Allow_Friend_Request = 4169,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Allow_Friend_Response", Value = 4170)]
    MSG_ID_Allow_Friend_Response = 4170,
    
    /// <summary>
    /// 4201 → 4202.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_order_list_request", Value = 4201)]
    MSG_ID_order_list_request = 4201,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_order_list_response", Value = 4202)]
    MSG_ID_order_list_response = 4202,
    
    /// <summary>
    /// 4203 → 4204.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_log_list_request", Value = 4203)]
    MSG_ID_log_list_request = 4203,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_log_list_response", Value = 4204)]
    MSG_ID_log_list_response = 4204,
    
    /// <summary>
    /// 4205 → 4206.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_war_record_request", Value = 4205)]
    MSG_ID_league_war_record_request = 4205,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_league_war_record_response", Value = 4206)]
    MSG_ID_league_war_record_response = 4206,
    
    /// <summary>
    /// 4207 → 4208.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_self_order_rank_request", Value = 4207)]
    MSG_ID_self_order_rank_request = 4207,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_self_order_rank_response", Value = 4208)]
    MSG_ID_self_order_rank_response = 4208,
    
    /// <summary>
    /// 4301 → 4302.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_target_system_request", Value = 4301)]
    MSG_ID_set_target_system_request = 4301,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_set_target_system_response", Value = 4302)]
    MSG_ID_set_target_system_response = 4302,
    
    /// <summary>
    /// 4303 → 4304.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_reform_system_request", Value = 4303)]
    MSG_ID_reform_system_request = 4303,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_reform_system_response", Value = 4304)]
    MSG_ID_reform_system_response = 4304,
    
    /// <summary>
    /// 4305 → 4306.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_develop_system_request", Value = 4305)]
    MSG_ID_develop_system_request = 4305,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_develop_system_response", Value = 4306)]
    MSG_ID_develop_system_response = 4306,
    
    /// <summary>
    /// 4307 → 4308.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_system_info_request", Value = 4307)]
    MSG_ID_system_info_request = 4307,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_system_info_response", Value = 4308)]
    MSG_ID_system_info_response = 4308,
    
    /// <summary>
    /// 4401 → 4402. Here the response slot is named response_notify.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_gift_list_request", Value = 4401)]
    MSG_ID_get_gift_list_request = 4401,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_gift_list_response_notify", Value = 4402)]
    MSG_ID_get_gift_list_response_notify = 4402,
    
    /// <summary>
    /// 4403 → 4404, with the same response_notify naming.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buy_gift_request", Value = 4403)]
    MSG_ID_buy_gift_request = 4403,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_buy_gift_response_notify", Value = 4404)]
    MSG_ID_buy_gift_response_notify = 4404,
    
    /// <summary>
    /// 4405/4406 are this client's own numbers for the gift purchase PayForMgr sends
    /// (c2s_pay_for_present_request / s2c_pay_for_present_response), next to the gift-shop pair.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_pay_for_present_request", Value = 4405)]
    MSG_ID_pay_for_present_request = 4405,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_pay_for_present_response", Value = 4406)]
    MSG_ID_pay_for_present_response = 4406,
    
    /// <summary>
    /// 4501 → 4502.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_indent_list_request", Value = 4501)]
    MSG_ID_indent_list_request = 4501,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_indent_list_response", Value = 4502)]
    MSG_ID_indent_list_response = 4502,
    
    /// <summary>
    /// 4503 → 4504.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_artware_list_request", Value = 4503)]
    MSG_ID_artware_list_request = 4503,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_artware_list_response", Value = 4504)]
    MSG_ID_artware_list_response = 4504,
    
    /// <summary>
    /// 4505 → 4506.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_indent_finish_request", Value = 4505)]
    MSG_ID_indent_finish_request = 4505,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_indent_finish_response", Value = 4506)]
    MSG_ID_indent_finish_response = 4506,
    
    /// <summary>
    /// 4601 → 4602. The ex form at 4611/4612 is a separate value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_relic_info_request", Value = 4601)]
    MSG_ID_get_city_relic_info_request = 4601,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_relic_info_response", Value = 4602)]
    MSG_ID_get_city_relic_info_response = 4602,
    
    /// <summary>
    /// 4603 → 4604.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_relic_worship_request", Value = 4603)]
    MSG_ID_get_city_relic_worship_request = 4603,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_relic_worship_response", Value = 4604)]
    MSG_ID_get_city_relic_worship_response = 4604,
    
    /// <summary>
    /// 4605 → 4606.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_relic_request", Value = 4605)]
    MSG_ID_change_relic_request = 4605,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_change_relic_response", Value = 4606)]
    MSG_ID_change_relic_response = 4606,
    
    /// <summary>
    /// 4607 → 4608.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_relic_legend_info_request", Value = 4607)]
    MSG_ID_relic_legend_info_request = 4607,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_relic_legend_info_response", Value = 4608)]
    MSG_ID_relic_legend_info_response = 4608,
    
    /// <summary>
    /// 4609 → 4610.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_relic_worship_reward_request", Value = 4609)]
    MSG_ID_get_relic_worship_reward_request = 4609,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_relic_worship_reward_response", Value = 4610)]
    MSG_ID_get_relic_worship_reward_response = 4610,
    
    /// <summary>
    /// 4611 → 4612, distinct from 4601/4602.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_relic_info_ex_request", Value = 4611)]
    MSG_ID_get_city_relic_info_ex_request = 4611,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_city_relic_info_ex_response", Value = 4612)]
    MSG_ID_get_city_relic_info_ex_response = 4612,
    
    /// <summary>
    /// 4701 → 4702.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_sign_info_request", Value = 4701)]
    MSG_ID_sign_info_request = 4701,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_sign_info_response", Value = 4702)]
    MSG_ID_sign_info_response = 4702,
    
    /// <summary>
    /// 4703 → 4704. Nothing is defined from 4705 to 4710.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_sign_reward_request", Value = 4703)]
    MSG_ID_get_sign_reward_request = 4703,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_sign_reward_response", Value = 4704)]
    MSG_ID_get_sign_reward_response = 4704,
    
    /// <summary>
    /// 4711 → 4712.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_seven_days_goal_info_request", Value = 4711)]
    MSG_ID_seven_days_goal_info_request = 4711,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_seven_days_goal_info_response", Value = 4712)]
    MSG_ID_seven_days_goal_info_response = 4712,
    
    /// <summary>
    /// 4713 → 4714.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_seven_days_goal_get_request", Value = 4713)]
    MSG_ID_seven_days_goal_get_request = 4713,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_seven_days_goal_get_response", Value = 4714)]
    MSG_ID_seven_days_goal_get_response = 4714,
    
    /// <summary>
    /// 4715 → 4716.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_limit_activities_get_request", Value = 4715)]
    MSG_ID_limit_activities_get_request = 4715,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_limit_activities_get_response", Value = 4716)]
    MSG_ID_limit_activities_get_response = 4716,
    
    /// <summary>
    /// 4717 is a response with no request below it. 4716 is itself a response, so subtracting 1
    /// does not lead to a request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_new_limit_activities_response", Value = 4717)]
    MSG_ID_new_limit_activities_response = 4717,
    
    /// <summary>
    /// 4721 → 4722.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_first_recharge_info_request", Value = 4721)]
    MSG_ID_first_recharge_info_request = 4721,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_first_recharge_info_response", Value = 4722)]
    MSG_ID_first_recharge_info_response = 4722,
    
    /// <summary>
    /// 4723 → 4724.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_first_recharge_reward_request", Value = 4723)]
    MSG_ID_first_recharge_reward_request = 4723,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_first_recharge_reward_response", Value = 4724)]
    MSG_ID_first_recharge_reward_response = 4724,
    
    /// <summary>
    /// 4730 → 4731, with an even request.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_WorldBoss_State_request", Value = 4730)]
    MSG_ID_WorldBoss_State_request = 4730,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_WorldBoss_State_response", Value = 4731)]
    MSG_ID_WorldBoss_State_response = 4731,
    
    /// <summary>
    /// 4732 → 4733.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_WorldBoss_Order_request", Value = 4732)]
    MSG_ID_WorldBoss_Order_request = 4732,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_WorldBoss_Order_response", Value = 4733)]
    MSG_ID_WorldBoss_Order_response = 4733,
    
    /// <summary>
    /// 4734 takes one slot by itself.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_WorldBoss_Notify", Value = 4734)]
    MSG_ID_WorldBoss_Notify = 4734,
    
    /// <summary>
    /// 4751 → 4752.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_liveness_info_request", Value = 4751)]
    MSG_ID_liveness_info_request = 4751,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_liveness_info_response", Value = 4752)]
    MSG_ID_liveness_info_response = 4752,
    
    /// <summary>
    /// 4753 → 4754.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_liveness_reward_request", Value = 4753)]
    MSG_ID_get_liveness_reward_request = 4753,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_liveness_reward_response", Value = 4754)]
    MSG_ID_get_liveness_reward_response = 4754,
    
    /// <summary>
    /// 4755 → 4756.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_chapter_info_request", Value = 4755)]
    MSG_ID_chapter_info_request = 4755,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_chapter_info_response", Value = 4756)]
    MSG_ID_chapter_info_response = 4756,
    
    /// <summary>
    /// 4757 → 4758.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_chapter_reward_request", Value = 4757)]
    MSG_ID_get_chapter_reward_request = 4757,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_chapter_reward_response", Value = 4758)]
    MSG_ID_get_chapter_reward_response = 4758,
    
    /// <summary>
    /// 4759 → 4760.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_activation_code_request", Value = 4759)]
    MSG_ID_get_activation_code_request = 4759,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_activation_code_response", Value = 4760)]
    MSG_ID_get_activation_code_response = 4760,
    
    /// <summary>
    /// 4761 → 4762.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_found_info_request", Value = 4761)]
    MSG_ID_get_found_info_request = 4761,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_found_info_response", Value = 4762)]
    MSG_ID_get_found_info_response = 4762,
    
    /// <summary>
    /// 4763 → 4764.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_found_reward_request", Value = 4763)]
    MSG_ID_get_found_reward_request = 4763,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_found_reward_response", Value = 4764)]
    MSG_ID_get_found_reward_response = 4764,
    
    /// <summary>
    /// 4765 → 4766.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_month_card_info_request", Value = 4765)]
    MSG_ID_get_month_card_info_request = 4765,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_month_card_info_response", Value = 4766)]
    MSG_ID_get_month_card_info_response = 4766,
    
    /// <summary>
    /// 4767 → 4768.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_month_card_reward_request", Value = 4767)]
    MSG_ID_get_month_card_reward_request = 4767,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_month_card_reward_response", Value = 4768)]
    MSG_ID_get_month_card_reward_response = 4768,
    
    /// <summary>
    /// 4769 → 4770.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_daily_perfer_info_request", Value = 4769)]
    MSG_ID_get_daily_perfer_info_request = 4769,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_daily_perfer_info_response", Value = 4770)]
    MSG_ID_get_daily_perfer_info_response = 4770,
    
    /// <summary>
    /// 4771 → 4772.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_free_perfer_reward_request", Value = 4771)]
    MSG_ID_get_free_perfer_reward_request = 4771,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_free_perfer_reward_response", Value = 4772)]
    MSG_ID_get_free_perfer_reward_response = 4772,
    
    /// <summary>
    /// 4773 → 4774.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_act_detail_request", Value = 4773)]
    MSG_ID_get_act_detail_request = 4773,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_act_detail_response", Value = 4774)]
    MSG_ID_get_act_detail_response = 4774,
    
    /// <summary>
    /// 4775 → 4776 come before the plainer-named 4777 → 4778, so the order of numbers does not
    /// follow the order of names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_wondful_reward_request", Value = 4775)]
    MSG_ID_get_wondful_reward_request = 4775,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_wondful_reward_response", Value = 4776)]
    MSG_ID_get_wondful_reward_response = 4776,
    
    /// <summary>
    /// 4777 → 4778.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_wondful_request", Value = 4777)]
    MSG_ID_get_wondful_request = 4777,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_wondful_response", Value = 4778)]
    MSG_ID_get_wondful_response = 4778,
    
    /// <summary>
    /// 4801 stands alone. It is the only member from 4779 to 5000.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_error_code_ntf", Value = 4801)]
    MSG_ID_error_code_ntf = 4801,
    
    /// <summary>
    /// 5001 → 5002.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Map_Area_Info_request", Value = 5001)]
    MSG_ID_Get_Map_Area_Info_request = 5001,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Map_Area_Info_response", Value = 5002)]
    MSG_ID_Get_Map_Area_Info_response = 5002,
    
    /// <summary>
    /// 5003 → 5004.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Point_Info_request", Value = 5003)]
    MSG_ID_Get_Magic_Point_Info_request = 5003,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Point_Info_response", Value = 5004)]
    MSG_ID_Get_Magic_Point_Info_response = 5004,
    
    /// <summary>
    /// 5005 → 5006.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Point_Buy_request", Value = 5005)]
    MSG_ID_Get_Magic_Point_Buy_request = 5005,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Point_Buy_response", Value = 5006)]
    MSG_ID_Get_Magic_Point_Buy_response = 5006,
    
    /// <summary>
    /// 5007 → 5008.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Goods_request", Value = 5007)]
    MSG_ID_Get_Magic_Goods_request = 5007,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Magic_Goods_response", Value = 5008)]
    MSG_ID_Get_Magic_Goods_response = 5008,
    
    /// <summary>
    /// 5009 → 5010.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Change_Zone_Circle_request", Value = 5009)]
    MSG_ID_Change_Zone_Circle_request = 5009,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Change_Zone_Circle_response", Value = 5010)]
    MSG_ID_Change_Zone_Circle_response = 5010,
    
    /// <summary>
    /// 6001 → 6002. The response identifier's spelling is carried unchanged into its Name string.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Kindom_Info_List_request", Value = 6001)]
    MSG_ID_Get_Kindom_Info_List_request = 6001,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_Kindom_Info_List_respone", Value = 6002)]
    MSG_ID_Get_Kindom_Info_List_respone = 6002,
    
    /// <summary>
    /// 6003 → 6004.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_One_Kindom_Info_request", Value = 6003)]
    MSG_ID_Get_One_Kindom_Info_request = 6003,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Get_One_Kindom_Info_response", Value = 6004)]
    MSG_ID_Get_One_Kindom_Info_response = 6004,
    
    /// <summary>
    /// 7001 → 7002.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_map_eggs_info_request", Value = 7001)]
    MSG_ID_map_eggs_info_request = 7001,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_map_eggs_info_response", Value = 7002)]
    MSG_ID_map_eggs_info_response = 7002,
    
    /// <summary>
    /// 7003 → 7004.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_map_eggs_reward_request", Value = 7003)]
    MSG_ID_map_eggs_reward_request = 7003,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_map_eggs_reward_response", Value = 7004)]
    MSG_ID_map_eggs_reward_response = 7004,
    
    /// <summary>
    /// 7005 → 7006.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_fleet_trade_info_request", Value = 7005)]
    MSG_ID_fleet_trade_info_request = 7005,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_fleet_trade_info_response", Value = 7006)]
    MSG_ID_fleet_trade_info_response = 7006,
    
    /// <summary>
    /// 7007 → 7008.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_fleet_trade_reward_request", Value = 7007)]
    MSG_ID_fleet_trade_reward_request = 7007,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_fleet_trade_reward_response", Value = 7008)]
    MSG_ID_fleet_trade_reward_response = 7008,
    
    /// <summary>
    /// 7009 → 7010.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_practice_army_reward_request", Value = 7009)]
    MSG_ID_practice_army_reward_request = 7009,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_practice_army_reward_response", Value = 7010)]
    MSG_ID_practice_army_reward_response = 7010,
    
    /// <summary>
    /// 7011 → 7012.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_ally_event_info_request", Value = 7011)]
    MSG_ID_ally_event_info_request = 7011,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_ally_event_info_response", Value = 7012)]
    MSG_ID_ally_event_info_response = 7012,
    
    /// <summary>
    /// 7013 → 7014.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_ally_event_reward_request", Value = 7013)]
    MSG_ID_ally_event_reward_request = 7013,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_ally_event_reward_response", Value = 7014)]
    MSG_ID_ally_event_reward_response = 7014,
    
    /// <summary>
    /// 8001 → 8002.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Casino_Info_request", Value = 8001)]
    MSG_ID_Casino_Info_request = 8001,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_Casino_Info_response", Value = 8002)]
    MSG_ID_Casino_Info_response = 8002,
    
    /// <summary>
    /// 8003 → 8004.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_refresh_Casino_pass_request", Value = 8003)]
    MSG_ID_refresh_Casino_pass_request = 8003,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_refresh_Casino_pass_response", Value = 8004)]
    MSG_ID_refresh_Casino_pass_response = 8004,
    
    /// <summary>
    /// 8005 → 8006.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_casino_lottory_request", Value = 8005)]
    MSG_ID_casino_lottory_request = 8005,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_casino_lottory_response", Value = 8006)]
    MSG_ID_casino_lottory_response = 8006,
    
    /// <summary>
    /// 8007 → 8008 holds the largest value. 8008 = 62 × 128 + 72, so it encodes as 0xC8 0x3E. The
    /// last member has no trailing comma, so appending a member means adding a comma after 8008.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_lottory_history_request", Value = 8007)]
    MSG_ID_get_lottory_history_request = 8007,
    
    [global::ProtoBuf.ProtoEnum(Name = @"MSG_ID_get_lottory_history_response", Value = 8008)]
    MSG_ID_get_lottory_history_response = 8008
  }
  
}
