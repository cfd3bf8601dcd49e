/*
 * Two protobuf-net enums carry numeric result codes. error_id gives each failure condition a fixed
 * integer and uses 0 for no error, while ERROR_CODE names only its success value 0. Every
 * ProtoEnum attribute repeats its member's name and integer, so the number protobuf-net writes as
 * a varint equals what a cast to int yields. error_id's values are sparse and clustered into
 * numeric bands whose members share a name prefix, such as 4101 to 4133 for the magic codes. There
 * are no methods, no shared state and no call order, only constants compared by value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace proto.new_message {

  #region Enums
  /// <summary>
  /// protobuf-net treats error_id as a protobuf enum under this schema name and writes a member as
  /// its integer value, not as its name. The backing type is the C# default, int. Every listed
  /// value lies between 0 and 7001, so each fits in a one- or two-byte varint. Unlike ERROR_CODE
  /// below, this contract does not set EnumPassthru, so only the numbers listed here are mapped.
  /// Numbers in the gaps, such as 1, 3 or 2429, still cast to error_id, but Enum.IsDefined returns
  /// false for them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = "error_id")]
  public enum error_id {
    /// <summary>
    /// Keep this member at 0 and first in the list. default(error_id) is 0. A protobuf reader that
    /// finds the field absent uses 0 under proto3 rules and the first listed value under proto2
    /// rules, so either way it lands here. On the wire this value is the single byte 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_noerror", Value = 0)]
    error_id_noerror = 0,
    /// <summary>
    /// This opening group uses 2, 5, 6, 11, 14, 15 and 16, with gaps between them. A number in a
    /// gap, for example 3, has no member, so changing a code means changing this enum on every side
    /// that reads it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_login_passworderror", Value = 2)]
    error_id_login_passworderror = 2,
    /// <summary>
    /// This code is one of several separate configuration-related codes, alongside 2447, 2624,
    /// 3309, 4102 and 4502. Each has its own number, so a check for 5 does not match any of the
    /// others.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_config_nonexistent", Value = 5)]
    error_id_config_nonexistent = 5,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_server_busy", Value = 6)]
    error_id_server_busy = 6,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_wrong_version", Value = 11)]
    error_id_wrong_version = 11,
    /// <summary>
    /// Values from here through 16 all stay below 128, so each is written as one varint byte equal
    /// to the value itself; 14 becomes 0x0E.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_account_ban", Value = 14)]
    error_id_account_ban = 14,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mobile_testing_error", Value = 15)]
    error_id_mobile_testing_error = 15,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_gameserver_close", Value = 16)]
    error_id_gameserver_close = 16,
    /// <summary>
    /// The playercastle group runs from 50 to 59. It leaves out 55, and nothing from 17 to 49 is
    /// named, so a cast of any of those numbers yields an unnamed value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_state_not_in_nomal", Value = 50)]
    error_id_playercastle_upgrade_state_not_in_nomal = 50,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_population_not_enough", Value = 51)]
    error_id_playercastle_upgrade_population_not_enough = 51,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_not_select_race_special_lv", Value = 52)]
    error_id_playercastle_upgrade_not_select_race_special_lv = 52,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_upgrade_select_race_none_or_lv", Value = 53)]
    error_id_playercastle_upgrade_select_race_none_or_lv = 53,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_none_race", Value = 54)]
    error_id_playercastle_change_race_none_race = 54,
    /// <summary>
    /// 56 follows 54 directly in this list, so (error_id)55 is not a defined member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_exist_playercastle", Value = 56)]
    error_id_playercastle_change_race_exist_playercastle = 56,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_same_race", Value = 57)]
    error_id_playercastle_change_race_same_race = 57,
    /// <summary>
    /// Each playercastle change_race condition from 54 to 59 has its own number. A caller that
    /// needs to react to any race-change failure must compare against each of them, since no single
    /// value covers the group.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_is_zero", Value = 58)]
    error_id_playercastle_change_race_is_zero = 58,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_playercastle_change_race_is_changing", Value = 59)]
    error_id_playercastle_change_race_is_changing = 59,
    /// <summary>
    /// A building and cost group starts here at 101 and runs to 135. The numbers 103 through 123
    /// are unused, so the member after 102 is 124.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_poserror", Value = 101)]
    error_id_building_poserror = 101,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_found_born_ground", Value = 102)]
    error_id_not_found_born_ground = 102,
    /// <summary>
    /// 124 through 135 form an unbroken run of twelve consecutive codes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_no_queue", Value = 124)]
    error_id_building_no_queue = 124,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_building_err", Value = 125)]
    error_id_building_err = 125,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_err", Value = 126)]
    error_id_unlock_err = 126,
    /// <summary>
    /// 127, 0x7F, is the largest value protobuf encodes as one varint byte. Every member from the
    /// next one on needs at least two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_gold_time_err", Value = 127)]
    error_id_gold_time_err = 127,
    /// <summary>
    /// This is the first two-byte code. 128 has its low seven bits all zero, so its varint is 0x80
    /// followed by 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_gold_not_enough", Value = 128)]
    error_id_gold_not_enough = 128,
    /// <summary>
    /// This code is separate from 2638 and 2704, whose names also describe resources running short.
    /// Each has its own number, so a comparison with 129 does not match them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_res_not_enough", Value = 129)]
    error_id_res_not_enough = 129,
    /// <summary>
    /// This code is separate from 1001 and 2615, whose names also describe missing items. Code that
    /// handles all of them must list each number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_item_not_enough", Value = 130)]
    error_id_item_not_enough = 130,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_new_name_to_long", Value = 131)]
    error_id_new_name_to_long = 131,
    /// <summary>
    /// This code is separate from 3315, which names an existing hero name. The two are distinct
    /// wire values.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_name_exist", Value = 132)]
    error_id_name_exist = 132,
    /// <summary>
    /// 133 sits inside the 101 to 135 group by number, although its name follows a different
    /// prefix. The bands are only a matter of numbering; nothing in the type enforces them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_gm_error", Value = 133)]
    error_id_gm_error = 133,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_build_error", Value = 134)]
    error_id_unlock_build_error = 134,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_build_state_error", Value = 135)]
    error_id_unlock_build_state_error = 135,
    /// <summary>
    /// The army group runs from 200 to 213 with no gaps. Each value is two varint bytes; 200
    /// encodes as 0xC8 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_err", Value = 200)]
    error_id_create_army_err = 200,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_battalion_level_lower", Value = 201)]
    error_id_create_army_battalion_level_lower = 201,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_out_of_range", Value = 202)]
    error_id_create_army_out_of_range = 202,
    /// <summary>
    /// From 203 to 207, each resource shortage for creating an army has its own code. These are
    /// separate from the general shortage codes 2610 to 2614, so a check against one set does not
    /// match the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_food_not_enough", Value = 203)]
    error_id_create_army_food_not_enough = 203,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_wood_not_enough", Value = 204)]
    error_id_create_army_wood_not_enough = 204,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_iron_not_enough", Value = 205)]
    error_id_create_army_iron_not_enough = 205,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_coin_not_enough", Value = 206)]
    error_id_create_army_coin_not_enough = 206,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_stone_not_enough", Value = 207)]
    error_id_create_army_stone_not_enough = 207,
    /// <summary>
    /// 208 sits inside the 200 to 213 army group even though its name starts differently; only the
    /// number places it there.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_speed_up_army_not_exist", Value = 208)]
    error_id_time_speed_up_army_not_exist = 208,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_need_same_race", Value = 209)]
    error_id_create_army_need_same_race = 209,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_building_error", Value = 210)]
    error_id_create_army_building_error = 210,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_build_level_not_enough", Value = 211)]
    error_id_create_army_build_level_not_enough = 211,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_army_technology_error", Value = 212)]
    error_id_create_army_technology_error = 212,
    /// <summary>
    /// 213 ends the army group. The numbers 214 to 299 are not named.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_make_trap_over_max_capacity", Value = 213)]
    error_id_make_trap_over_max_capacity = 213,
    /// <summary>
    /// This is the only member in the 300s. 300 encodes as the varint bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_enough_money", Value = 300)]
    error_id_no_enough_money = 300,
    /// <summary>
    /// Members 1000 to 1003 and 2000 carry the prefix error_ instead of error_id_. protobuf-net
    /// writes only the value, so the prefix has no effect on encoding. 1000 encodes as 0xE8 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_use_item", Value = 1000)]
    error_use_item = 1000,
    [global::ProtoBuf.ProtoEnum(Name = "error_use_item_no_item", Value = 1001)]
    error_use_item_no_item = 1001,
    [global::ProtoBuf.ProtoEnum(Name = "error_use_item_over_count", Value = 1002)]
    error_use_item_over_count = 1002,
    /// <summary>
    /// 1003 ends the item-use group. Nothing from 1004 to 1999 is named.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_use_item_too_much", Value = 1003)]
    error_use_item_too_much = 1003,
    /// <summary>
    /// This is the only member in the 2000s. Its name is separate from the peace-related codes 2442
    /// to 2444, 2751 to 2753, 3321, 4113 and 4509, each of which keeps its own number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_object_peace", Value = 2000)]
    error_object_peace = 2000,
    /// <summary>
    /// The block from 2400 to 2464 holds most of the codes whose names mention league. 2400 encodes
    /// as 0xE0 0x12, because 2400 is 18 × 128 + 96 and 96 with the continuation bit set is 0xE0.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_error", Value = 2400)]
    error_id_league_error = 2400,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_repeat_create", Value = 2401)]
    error_id_league_repeat_create = 2401,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_name_invalid", Value = 2402)]
    error_id_league_name_invalid = 2402,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_tag_invalid", Value = 2403)]
    error_id_league_tag_invalid = 2403,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_level_invalid", Value = 2404)]
    error_id_league_level_invalid = 2404,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_name_tag_exist", Value = 2405)]
    error_id_league_name_tag_exist = 2405,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_not_leader", Value = 2406)]
    error_id_league_not_leader = 2406,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_not_found", Value = 2407)]
    error_id_league_not_found = 2407,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_full", Value = 2408)]
    error_id_league_full = 2408,
    /// <summary>
    /// Codes 2409 to 2414 all involve league exit or help. Each condition has its own number, so a
    /// caller that must treat a whole cluster alike has to list each member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_exit", Value = 2409)]
    error_id_league_exit = 2409,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_help_cd", Value = 2410)]
    error_id_league_help_cd = 2410,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_repeat_help", Value = 2411)]
    error_id_league_repeat_help = 2411,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_unkonwn_help", Value = 2412)]
    error_id_league_unkonwn_help = 2412,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_help_failed", Value = 2413)]
    error_id_league_help_failed = 2413,
    /// <summary>
    /// 2414 is a separate value from 2406, which names a missing leader role. The two conditions
    /// cannot be told apart from a shared number because they do not share one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_leader_quit_error", Value = 2414)]
    error_id_league_leader_quit_error = 2414,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_trade_no_building", Value = 2415)]
    error_id_league_trade_no_building = 2415,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_trade_no_member", Value = 2416)]
    error_id_league_trade_no_member = 2416,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_no_member", Value = 2417)]
    error_id_league_no_member = 2417,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_rank", Value = 2418)]
    error_id_league_rank = 2418,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_no_auto_accept", Value = 2419)]
    error_id_league_no_auto_accept = 2419,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_desc_too_long", Value = 2420)]
    error_id_league_desc_too_long = 2420,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_no_authority", Value = 2421)]
    error_id_league_no_authority = 2421,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_card_help_no_item", Value = 2422)]
    error_id_league_card_help_no_item = 2422,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_card_help_no_cfg", Value = 2423)]
    error_id_league_card_help_no_cfg = 2423,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_help_aready", Value = 2424)]
    error_id_league_help_aready = 2424,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_help_over_num", Value = 2425)]
    error_id_league_help_over_num = 2425,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_help_finish", Value = 2426)]
    error_id_league_help_finish = 2426,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_castle_pos_err", Value = 2427)]
    error_id_league_castle_pos_err = 2427,
    /// <summary>
    /// 2428 is followed in the list by 2430. (error_id)2429 has no name, and Enum.IsDefined reports
    /// false for it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_castle_state_err", Value = 2428)]
    error_id_league_castle_state_err = 2428,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_build_type_err", Value = 2430)]
    error_id_league_build_type_err = 2430,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_build_need_err", Value = 2431)]
    error_id_league_build_need_err = 2431,
    /// <summary>
    /// This code, 2432, is separate from 2600, whose name differs only by an underscore.
    /// Comparisons have to use the exact member meant.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_league_castle", Value = 2432)]
    error_id_no_league_castle = 2432,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_target_tech_can_not_donate", Value = 2433)]
    error_id_target_tech_can_not_donate = 2433,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_castle_relief_march_full", Value = 2434)]
    error_id_castle_relief_march_full = 2434,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_castle_has_my_relief_march", Value = 2435)]
    error_id_castle_has_my_relief_march = 2435,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_castle_relief_cap_not_enough", Value = 2436)]
    error_id_castle_relief_cap_not_enough = 2436,
    /// <summary>
    /// Codes 2433 to 2439 do not carry league in their names, yet they sit inside this block by
    /// number, so the block's range is not a reliable filter on names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_ready_set_league_tech_today", Value = 2437)]
    error_id_ready_set_league_tech_today = 2437,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_ready_block", Value = 2438)]
    error_id_ready_block = 2438,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unblock_not_exist", Value = 2439)]
    error_id_unblock_not_exist = 2439,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_already_league_enemy", Value = 2440)]
    error_id_already_league_enemy = 2440,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_league_enemy", Value = 2441)]
    error_id_not_league_enemy = 2441,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_already_make_peace", Value = 2442)]
    error_id_already_make_peace = 2442,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_make_peace_time", Value = 2443)]
    error_id_make_peace_time = 2443,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_make_peace", Value = 2444)]
    error_id_no_make_peace = 2444,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_leaguecastle_no_exile", Value = 2445)]
    error_id_leaguecastle_no_exile = 2445,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_can_not_block_self", Value = 2446)]
    error_id_can_not_block_self = 2446,
    /// <summary>
    /// 2447 is a general configuration code placed in the middle of this block, separate from 5 and
    /// from the feature-specific configuration codes elsewhere in the enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_config_error", Value = 2447)]
    error_id_config_error = 2447,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_creat_league_city_money_not_enough", Value = 2448)]
    error_id_creat_league_city_money_not_enough = 2448,
    /// <summary>
    /// Use this member name as it stands. Its number, 2449, is all the wire format carries.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_kick_out_over_three_rank", Value = 2449)]
    error_id_kick_out_over_three_rank = 2449,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_over_max_block", Value = 2450)]
    error_id_over_max_block = 2450,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_aready_have_league", Value = 2451)]
    error_id_aready_have_league = 2451,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_impeach_time_not_enough", Value = 2452)]
    error_id_impeach_time_not_enough = 2452,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_rank_upgrade_max", Value = 2453)]
    error_id_league_rank_upgrade_max = 2453,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_rank_degrade_min", Value = 2454)]
    error_id_league_rank_degrade_min = 2454,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_gift_aready_get", Value = 2455)]
    error_id_league_gift_aready_get = 2455,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_gift_deadline", Value = 2456)]
    error_id_league_gift_deadline = 2456,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_gift_non_existent", Value = 2457)]
    error_id_league_gift_non_existent = 2457,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_castle_too_far", Value = 2458)]
    error_id_league_castle_too_far = 2458,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_already_league_friend", Value = 2459)]
    error_id_already_league_friend = 2459,
    /// <summary>
    /// 2460 is separate from 2727, whose name is close. A check for one code does not catch the
    /// other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_league_friend", Value = 2460)]
    error_id_no_league_friend = 2460,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_aready_invited", Value = 2461)]
    error_id_aready_invited = 2461,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_be_invited", Value = 2462)]
    error_id_not_be_invited = 2462,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_invited_over_max", Value = 2463)]
    error_id_invited_over_max = 2463,
    /// <summary>
    /// 2464 ends the block. The numbers 2465 to 2599 are unused, so the next member is 2600.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_invit_over_max", Value = 2464)]
    error_id_league_invit_over_max = 2464,
    /// <summary>
    /// The block from 2600 to 2667 has no gaps, 68 consecutive values. 2600 encodes as 0xA8 0x14.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_leaguecastle", Value = 2600)]
    error_id_no_leaguecastle = 2600,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_player", Value = 2601)]
    error_id_no_player = 2601,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_castle", Value = 2602)]
    error_id_no_castle = 2602,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_building_already_has_building", Value = 2603)]
    error_id_create_building_already_has_building = 2603,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_levelup_building_no_building", Value = 2604)]
    error_id_levelup_building_no_building = 2604,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_levelup_building_level_error", Value = 2605)]
    error_id_levelup_building_level_error = 2605,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_levelup_building_tile_error", Value = 2606)]
    error_id_levelup_building_tile_error = 2606,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_building_over_max_count", Value = 2607)]
    error_id_create_building_over_max_count = 2607,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_building_race_error", Value = 2608)]
    error_id_create_building_race_error = 2608,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_create_building_no_pre_building", Value = 2609)]
    error_id_create_building_no_pre_building = 2609,
    /// <summary>
    /// Each of the five resource codes from 2610 to 2614 has its own number, in contiguous order,
    /// separate from the army-creation shortages at 203 to 207.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_food_no_enough", Value = 2610)]
    error_id_food_no_enough = 2610,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_wood_no_enough", Value = 2611)]
    error_id_wood_no_enough = 2611,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_stone_no_enough", Value = 2612)]
    error_id_stone_no_enough = 2612,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_iron_no_enough", Value = 2613)]
    error_id_iron_no_enough = 2613,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sliver_no_enough", Value = 2614)]
    error_id_sliver_no_enough = 2614,
    /// <summary>
    /// 2615 is separate from 130 and 1001, which also describe item shortages.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_item_num_no_enough", Value = 2615)]
    error_id_item_num_no_enough = 2615,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_destroy_building_no_building", Value = 2616)]
    error_id_destroy_building_no_building = 2616,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_tile_no_land_config", Value = 2617)]
    error_id_unlock_tile_no_land_config = 2617,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cost_unlock_tile_error", Value = 2618)]
    error_id_cost_unlock_tile_error = 2618,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_unlock_reward_title_not_unlock", Value = 2619)]
    error_id_get_unlock_reward_title_not_unlock = 2619,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_unlock_reward_title_state_error", Value = 2620)]
    error_id_get_unlock_reward_title_state_error = 2620,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cost_unlock_cost_error", Value = 2621)]
    error_id_cost_unlock_cost_error = 2621,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cost_building_cost_error", Value = 2622)]
    error_id_cost_building_cost_error = 2622,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cost_developing_pre_tech_error", Value = 2623)]
    error_id_cost_developing_pre_tech_error = 2623,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_cost_developing_tech_config_error", Value = 2624)]
    error_id_cost_developing_tech_config_error = 2624,
    /// <summary>
    /// 2625 is separate from 2903, whose name describes the same technology state. Both numbers
    /// exist, so code that handles that state may need to test either one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_developing_tech_developing_now", Value = 2625)]
    error_id_developing_tech_developing_now = 2625,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_developing_tech_pre_building_error", Value = 2626)]
    error_id_developing_tech_pre_building_error = 2626,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_make_army_config_error", Value = 2627)]
    error_id_make_army_config_error = 2627,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_make_army_not_end", Value = 2628)]
    error_id_make_army_not_end = 2628,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_discard_army_config_error", Value = 2629)]
    error_id_discard_army_config_error = 2629,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_discard_army_error", Value = 2630)]
    error_id_discard_army_error = 2630,
    /// <summary>
    /// Codes 2631 to 2635 and 2646 to 2649 cover city rebuild and creation conditions as separate
    /// numbers. No range value groups them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_rebuild_city_state_error", Value = 2631)]
    error_id_rebuild_city_state_error = 2631,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_rebuild_city_get_pos_error", Value = 2632)]
    error_id_rebuild_city_get_pos_error = 2632,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_creat_city_full", Value = 2633)]
    error_id_creat_city_full = 2633,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_creat_city_pos_valid_creat", Value = 2634)]
    error_id_creat_city_pos_valid_creat = 2634,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_creat_city_error", Value = 2635)]
    error_id_creat_city_error = 2635,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_treat_army_build_type_error", Value = 2636)]
    error_id_treat_army_build_type_error = 2636,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_treat_army_hurt_army_error", Value = 2637)]
    error_id_treat_army_hurt_army_error = 2637,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_treat_army_res_no_enough", Value = 2638)]
    error_id_treat_army_res_no_enough = 2638,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_hospital_build_type_error", Value = 2639)]
    error_id_get_hospital_build_type_error = 2639,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_hospital_no_building", Value = 2640)]
    error_id_get_hospital_no_building = 2640,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hire_tribe_not_enough", Value = 2641)]
    error_id_hire_tribe_not_enough = 2641,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hire_tribe_over_march_count", Value = 2642)]
    error_id_hire_tribe_over_march_count = 2642,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hire_tribe_is_hatred", Value = 2643)]
    error_id_hire_tribe_is_hatred = 2643,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_has_can_not_move_buff", Value = 2644)]
    error_id_has_can_not_move_buff = 2644,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_has_out_side_march", Value = 2645)]
    error_id_has_out_side_march = 2645,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_target_valid_create_city", Value = 2646)]
    error_id_target_valid_create_city = 2646,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_castle_is_exile", Value = 2647)]
    error_id_castle_is_exile = 2647,
    /// <summary>
    /// 2648 and 2649 pair the second- and third-city level conditions as adjacent numbers.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_creat_second_city_level_not_enough", Value = 2648)]
    error_id_creat_second_city_level_not_enough = 2648,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_creat_thrid_city_level_not_enough", Value = 2649)]
    error_id_creat_thrid_city_level_not_enough = 2649,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_embassy_building", Value = 2650)]
    error_id_no_embassy_building = 2650,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_treat_army_treating_now", Value = 2651)]
    error_id_treat_army_treating_now = 2651,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_have_aid_army_can_not_move", Value = 2652)]
    error_id_have_aid_army_can_not_move = 2652,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_advance_finish_type", Value = 2653)]
    error_id_advance_finish_type = 2653,
    /// <summary>
    /// Codes 2653 to 2655 cover one advance-finish feature, each condition with its own number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_advance_finish_task_finished", Value = 2654)]
    error_id_advance_finish_task_finished = 2654,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_over_advance_finish_time", Value = 2655)]
    error_id_over_advance_finish_time = 2655,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_tech_develop_level_err", Value = 2656)]
    error_id_tech_develop_level_err = 2656,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_system_develop_level_err", Value = 2657)]
    error_id_system_develop_level_err = 2657,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_item_peace_has_outside_march", Value = 2658)]
    error_id_item_peace_has_outside_march = 2658,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mill_reward_type_err", Value = 2659)]
    error_id_mill_reward_type_err = 2659,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mill_reward_interval_time_err", Value = 2660)]
    error_id_mill_reward_interval_time_err = 2660,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mill_reward_no_item", Value = 2661)]
    error_id_mill_reward_no_item = 2661,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_army_no_tarin_queue", Value = 2662)]
    error_id_get_army_no_tarin_queue = 2662,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_army_no_allow_state", Value = 2663)]
    error_id_get_army_no_allow_state = 2663,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hrie_tribe_level_not_enough", Value = 2664)]
    error_id_hrie_tribe_level_not_enough = 2664,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_unlock_build_condtion_not_enough", Value = 2665)]
    error_id_unlock_build_condtion_not_enough = 2665,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_make_material_level_not_enough", Value = 2666)]
    error_id_make_material_level_not_enough = 2666,
    /// <summary>
    /// 2667 ends the block. 2668 to 2700 are unnamed, and the march block starts at 2701, not 2700.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_make_material_cd_not_enougn", Value = 2667)]
    error_id_make_material_cd_not_enougn = 2667,
    /// <summary>
    /// The march block runs from 2701 to 2753 without gaps. 2701 encodes as 0x8D 0x15.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_can_not_march", Value = 2701)]
    error_id_march_can_not_march = 2701,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_hero_error", Value = 2702)]
    error_id_march_hero_error = 2702,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_army_error", Value = 2703)]
    error_id_march_army_error = 2703,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_res_no_enough", Value = 2704)]
    error_id_march_res_no_enough = 2704,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_tribe_cast_error", Value = 2705)]
    error_id_march_tribe_cast_error = 2705,
    /// <summary>
    /// 2706 belongs to the march block. It is separate from the hero codes in the 3300s.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_hero_energy_no_enough", Value = 2706)]
    error_id_march_hero_energy_no_enough = 2706,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_boss_cast_error", Value = 2707)]
    error_id_march_boss_cast_error = 2707,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_trade_no_build", Value = 2708)]
    error_id_march_trade_no_build = 2708,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_trade_not_friend", Value = 2709)]
    error_id_march_trade_not_friend = 2709,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_attack_friend", Value = 2710)]
    error_id_march_attack_friend = 2710,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_return_no_march_id", Value = 2711)]
    error_id_march_return_no_march_id = 2711,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_return_can_not_return", Value = 2712)]
    error_id_march_return_can_not_return = 2712,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_save_pos_add_pos_error", Value = 2713)]
    error_id_save_pos_add_pos_error = 2713,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_save_pos_repeat_pos", Value = 2714)]
    error_id_save_pos_repeat_pos = 2714,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_find_boss_pos_error", Value = 2715)]
    error_id_find_boss_pos_error = 2715,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_find_boss_level_error", Value = 2716)]
    error_id_find_boss_level_error = 2716,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_find_tribe_pos_error", Value = 2717)]
    error_id_find_tribe_pos_error = 2717,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_find_tribe_level_error", Value = 2718)]
    error_id_find_tribe_level_error = 2718,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_transport_res_no_build", Value = 2719)]
    error_id_march_transport_res_no_build = 2719,
    /// <summary>
    /// Use this and the next member names as they stand. 2720 and 2721 are distinct values.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_transport_res_not_coc", Value = 2720)]
    error_id_march_transport_res_not_coc = 2720,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_transport_army_not_coc", Value = 2721)]
    error_id_march_transport_army_not_coc = 2721,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_transport_army_has_hero", Value = 2722)]
    error_id_march_transport_army_has_hero = 2722,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_spy_no_building", Value = 2723)]
    error_id_spy_no_building = 2723,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_spy_no_food", Value = 2724)]
    error_id_spy_no_food = 2724,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_trade_over_max_count", Value = 2725)]
    error_id_march_trade_over_max_count = 2725,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_not_allow_hero", Value = 2726)]
    error_id_march_not_allow_hero = 2726,
    /// <summary>
    /// 2727 is separate from 2441 and 2460, whose names are close. Each must be compared on its
    /// own.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_league_friend", Value = 2727)]
    error_id_not_league_friend = 2727,
    /// <summary>
    /// Codes 2728 to 2732 use league names but sit in the march block by number, so a range test
    /// over 2701 to 2753 also takes them in.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_shop_error", Value = 2728)]
    error_id_league_shop_error = 2728,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_shop_itemid_error", Value = 2729)]
    error_id_league_shop_itemid_error = 2729,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_shop_item_no_count", Value = 2730)]
    error_id_league_shop_item_no_count = 2730,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_shop_cfg_error", Value = 2731)]
    error_id_league_shop_cfg_error = 2731,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_no_contribute", Value = 2732)]
    error_id_league_no_contribute = 2732,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hire_tribe_cap_not_enough", Value = 2733)]
    error_id_hire_tribe_cap_not_enough = 2733,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_rebuild_no_time", Value = 2734)]
    error_id_rebuild_no_time = 2734,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_spy_have_unspy_item_buff", Value = 2735)]
    error_id_spy_have_unspy_item_buff = 2735,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_attack_boss_technology_error", Value = 2736)]
    error_id_attack_boss_technology_error = 2736,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_over_max_hire_league_cap", Value = 2737)]
    error_id_over_max_hire_league_cap = 2737,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_Leauge_exploit_not_enough", Value = 2738)]
    error_id_Leauge_exploit_not_enough = 2738,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_find_res_pos_error", Value = 2739)]
    error_id_find_res_pos_error = 2739,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_find_res_level_error", Value = 2740)]
    error_id_find_res_level_error = 2740,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_can_not_speedup", Value = 2741)]
    error_id_march_can_not_speedup = 2741,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_over_max_save_pos", Value = 2742)]
    error_id_over_max_save_pos = 2742,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_obj_err", Value = 2743)]
    error_id_march_obj_err = 2743,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_find_obj_err", Value = 2744)]
    error_id_not_find_obj_err = 2744,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_find_time_err", Value = 2745)]
    error_id_no_find_time_err = 2745,
    /// <summary>
    /// 2746 is separate from 3300, 3301, 3304 and 3307, which also describe a missing hero in other
    /// operations.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_no_hero", Value = 2746)]
    error_id_march_no_hero = 2746,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_march_army_transport_error", Value = 2747)]
    error_id_march_army_transport_error = 2747,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mass_march_finish_error", Value = 2748)]
    error_id_mass_march_finish_error = 2748,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_rank_count_full_error", Value = 2749)]
    error_id_rank_count_full_error = 2749,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_move_city_have_mass_march", Value = 2750)]
    error_id_move_city_have_mass_march = 2750,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_open_peace_have_attck_march", Value = 2751)]
    error_id_open_peace_have_attck_march = 2751,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_open_peace_have_lv6_relic", Value = 2752)]
    error_id_open_peace_have_lv6_relic = 2752,
    /// <summary>
    /// 2753 ends the march block. 2754 to 2799 are unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_open_peace_carry_relic", Value = 2753)]
    error_id_open_peace_carry_relic = 2753,
    /// <summary>
    /// The equipment group is six consecutive codes, 2800 to 2805.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_cfg_equipment", Value = 2800)]
    error_id_no_cfg_equipment = 2800,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_material", Value = 2801)]
    error_id_no_material = 2801,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_equipment", Value = 2802)]
    error_id_no_equipment = 2802,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_upgrage_equipment", Value = 2803)]
    error_id_no_upgrage_equipment = 2803,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_quenching", Value = 2804)]
    error_id_no_quenching = 2804,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_refine_overflow", Value = 2805)]
    error_id_refine_overflow = 2805,
    /// <summary>
    /// Technology codes 2901 to 2903 are separate from the tech codes at 2623 to 2626 and 2656.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_develop_technology_no_cfg", Value = 2901)]
    error_id_develop_technology_no_cfg = 2901,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_develop_technology_pre_err", Value = 2902)]
    error_id_develop_technology_pre_err = 2902,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_technology_developing_now", Value = 2903)]
    error_id_technology_developing_now = 2903,
    /// <summary>
    /// The mail group runs from 3001 to 3007. 3001 encodes as 0xB9 0x17.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_op_mail_error", Value = 3001)]
    error_id_op_mail_error = 3001,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_op_balck_error", Value = 3002)]
    error_id_op_balck_error = 3002,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mail_not_exist", Value = 3003)]
    error_id_mail_not_exist = 3003,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mail_reward_err", Value = 3004)]
    error_id_mail_reward_err = 3004,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_send_mail_to_self", Value = 3005)]
    error_id_send_mail_to_self = 3005,
    /// <summary>
    /// 3006 sits with the mail codes by number, although its name does not say mail.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_size_too_long", Value = 3006)]
    error_id_size_too_long = 3006,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mail_content_empty", Value = 3007)]
    error_id_mail_content_empty = 3007,
    /// <summary>
    /// The hero group runs from 3300 to 3321 with no gaps. It starts on the round hundred, unlike
    /// most other groups, which start at x01.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_hero", Value = 3300)]
    error_id_no_hero = 3300,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_put_on_equip_no_hero", Value = 3301)]
    error_id_put_on_equip_no_hero = 3301,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_put_on_equip_no_equip", Value = 3302)]
    error_id_put_on_equip_no_equip = 3302,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_put_on_equip_wrong_pos", Value = 3303)]
    error_id_put_on_equip_wrong_pos = 3303,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_take_off_equip_no_hero", Value = 3304)]
    error_id_take_off_equip_no_hero = 3304,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_take_off_equip_no_equip", Value = 3305)]
    error_id_take_off_equip_no_equip = 3305,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_take_off_equip_wrong_pos", Value = 3306)]
    error_id_take_off_equip_wrong_pos = 3306,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_set_job_no_hero", Value = 3307)]
    error_id_set_job_no_hero = 3307,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hero_skill_pos", Value = 3308)]
    error_id_hero_skill_pos = 3308,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hero_cfg_error", Value = 3309)]
    error_id_hero_cfg_error = 3309,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hero_no_skillpoint", Value = 3310)]
    error_id_hero_no_skillpoint = 3310,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hero_skillpoint_max", Value = 3311)]
    error_id_hero_skillpoint_max = 3311,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_job_lock", Value = 3312)]
    error_id_job_lock = 3312,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_job_id_error", Value = 3313)]
    error_id_job_id_error = 3313,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_job_hero_on", Value = 3314)]
    error_id_job_hero_on = 3314,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hero_name_exist", Value = 3315)]
    error_id_hero_name_exist = 3315,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_equippos_unlock", Value = 3316)]
    error_id_equippos_unlock = 3316,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_equip_has_put", Value = 3317)]
    error_id_equip_has_put = 3317,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_job_city_error", Value = 3318)]
    error_id_job_city_error = 3318,
    /// <summary>
    /// Codes 3319 to 3321 concern prison state within the hero numbering.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_find_hero_in_prison", Value = 3319)]
    error_id_not_find_hero_in_prison = 3319,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_hero_in_prion", Value = 3320)]
    error_id_hero_in_prion = 3320,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_prion_have_hero_no_peace", Value = 3321)]
    error_id_prion_have_hero_no_peace = 3321,
    /// <summary>
    /// Task codes run from 3501 to 3506. They are separate from the chapter task codes 4712 to
    /// 4714.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_task_no_finish", Value = 3501)]
    error_id_task_no_finish = 3501,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_task_no_task", Value = 3502)]
    error_id_task_no_task = 3502,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_task_no_config", Value = 3503)]
    error_id_task_no_config = 3503,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_start_task_no_task", Value = 3504)]
    error_id_start_task_no_task = 3504,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_start_task_state_error", Value = 3505)]
    error_id_start_task_state_error = 3505,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_memory_task", Value = 3506)]
    error_id_no_memory_task = 3506,
    /// <summary>
    /// Relic codes run from 3701 to 3707. 3703 carries a general-sounding name but is numbered in
    /// this group.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_relic_cfg_error", Value = 3701)]
    error_id_relic_cfg_error = 3701,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_relic_no_level", Value = 3702)]
    error_id_relic_no_level = 3702,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_reward_type_error", Value = 3703)]
    error_id_reward_type_error = 3703,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_hold_relic", Value = 3704)]
    error_id_not_hold_relic = 3704,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_relic_aready_worship", Value = 3705)]
    error_id_relic_aready_worship = 3705,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_relic", Value = 3706)]
    error_id_no_relic = 3706,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_libram_item_not_enough", Value = 3707)]
    error_id_libram_item_not_enough = 3707,
    /// <summary>
    /// Only two codes use the 4000s: 4001 and 4002.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_reserve_cd", Value = 4001)]
    error_id_reserve_cd = 4001,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_reserve_over_max", Value = 4002)]
    error_id_reserve_over_max = 4002,
    /// <summary>
    /// The magic group runs from 4101 to 4133 with no gaps, 33 values. 4101 encodes as 0x85 0x20,
    /// because 4101 is 32 × 128 + 5.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_error", Value = 4101)]
    error_id_magic_error = 4101,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_cfg", Value = 4102)]
    error_id_magic_no_cfg = 4102,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_unlocked", Value = 4103)]
    error_id_magic_unlocked = 4103,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_card", Value = 4104)]
    error_id_magic_no_card = 4104,
    /// <summary>
    /// Use this member name as it stands. The wire carries only 4105.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_mochen", Value = 4105)]
    error_id_magic_no_mochen = 4105,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_building", Value = 4106)]
    error_id_magic_no_building = 4106,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_level_over_max", Value = 4107)]
    error_id_magic_level_over_max = 4107,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_preparing", Value = 4108)]
    error_id_magic_preparing = 4108,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_prepared", Value = 4109)]
    error_id_magic_prepared = 4109,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_locked", Value = 4110)]
    error_id_magic_locked = 4110,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_prepare", Value = 4111)]
    error_id_magic_no_prepare = 4111,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_target_already", Value = 4112)]
    error_id_magic_target_already = 4112,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_enemy_peace", Value = 4113)]
    error_id_magic_enemy_peace = 4113,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_mana", Value = 4114)]
    error_id_magic_no_mana = 4114,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_target_type", Value = 4115)]
    error_id_magic_target_type = 4115,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_castle_no_move", Value = 4116)]
    error_id_magic_castle_no_move = 4116,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_power", Value = 4117)]
    error_id_magic_no_power = 4117,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_level_up", Value = 4118)]
    error_id_magic_no_level_up = 4118,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_has_magic_buf", Value = 4119)]
    error_id_has_magic_buf = 4119,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_hero_march", Value = 4120)]
    error_id_magic_no_hero_march = 4120,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_march", Value = 4121)]
    error_id_magic_no_march = 4121,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_aid", Value = 4122)]
    error_id_magic_no_aid = 4122,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_can_not_mass", Value = 4123)]
    error_id_magic_can_not_mass = 4123,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_can_not_beattack_and_march", Value = 4124)]
    error_id_magic_can_not_beattack_and_march = 4124,
    /// <summary>
    /// 4125 carries a mass-related name but sits inside the magic group, so its number, not its
    /// name, decides which range test includes it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_mass_no_time", Value = 4125)]
    error_id_mass_no_time = 4125,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_box_full", Value = 4126)]
    error_id_magic_box_full = 4126,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_box_empty", Value = 4127)]
    error_id_magic_box_empty = 4127,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_box_not_get", Value = 4128)]
    error_id_magic_box_not_get = 4128,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_box_none", Value = 4129)]
    error_id_magic_box_none = 4129,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_building_task", Value = 4130)]
    error_id_magic_no_building_task = 4130,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_developing_task", Value = 4131)]
    error_id_magic_no_developing_task = 4131,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_training_task", Value = 4132)]
    error_id_magic_no_training_task = 4132,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_magic_no_march_queue", Value = 4133)]
    error_id_magic_no_march_queue = 4133,
    /// <summary>
    /// Chat codes 4150 to 4154 share the 41xx hundred with the magic codes. Splitting by hundreds
    /// alone would mix them. The boundary is that magic ends at 4133.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chat_unkonw_type", Value = 4150)]
    error_id_chat_unkonw_type = 4150,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chat_too_quik", Value = 4151)]
    error_id_chat_too_quik = 4151,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chat_level_err", Value = 4152)]
    error_id_chat_level_err = 4152,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chat_forbit_err", Value = 4153)]
    error_id_chat_forbit_err = 4153,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chat_reciever_offline_err", Value = 4154)]
    error_id_chat_reciever_offline_err = 4154,
    /// <summary>
    /// The policies group runs from 4301 to 4307 with no gaps.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_policies_cfg_error", Value = 4301)]
    error_id_policies_cfg_error = 4301,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_policies_pre_error", Value = 4302)]
    error_id_policies_pre_error = 4302,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_policies_school_level_no_enough", Value = 4303)]
    error_id_policies_school_level_no_enough = 4303,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_policies_culture_no_enough", Value = 4304)]
    error_id_policies_culture_no_enough = 4304,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_policies_reform_cd_error", Value = 4305)]
    error_id_policies_reform_cd_error = 4305,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_policies_reform_no_develop", Value = 4306)]
    error_id_policies_reform_no_develop = 4306,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_policies_reform_is_active", Value = 4307)]
    error_id_policies_reform_is_active = 4307,
    /// <summary>
    /// The sevenday group runs from 4401 to 4404.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sevenday_day_err", Value = 4401)]
    error_id_sevenday_day_err = 4401,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sevenday_goal_err", Value = 4402)]
    error_id_sevenday_goal_err = 4402,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sevenday_get_timeout", Value = 4403)]
    error_id_sevenday_get_timeout = 4403,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sevenday_not_finish", Value = 4404)]
    error_id_sevenday_not_finish = 4404,
    /// <summary>
    /// Codes 4501 to 4513 mix zone, shop and league-occupy names. 4511 names having no league and
    /// is separate from any code in the 2400s.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_zone_error", Value = 4501)]
    error_id_no_zone_error = 4501,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_shop_cfg_error", Value = 4502)]
    error_id_shop_cfg_error = 4502,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_zone_no_item_error", Value = 4503)]
    error_id_zone_no_item_error = 4503,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_person_buy_times_error", Value = 4504)]
    error_id_person_buy_times_error = 4504,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_buy_times_error", Value = 4505)]
    error_id_league_buy_times_error = 4505,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_league_occupy", Value = 4506)]
    error_id_no_league_occupy = 4506,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_league_occupy_error", Value = 4507)]
    error_id_league_occupy_error = 4507,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_zone_goods_no_enough", Value = 4508)]
    error_id_zone_goods_no_enough = 4508,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_zone_peace", Value = 4509)]
    error_id_zone_peace = 4509,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_hold_zone", Value = 4510)]
    error_id_not_hold_zone = 4510,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_no_league", Value = 4511)]
    error_id_no_league = 4511,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_aready_hold_zone", Value = 4512)]
    error_id_aready_hold_zone = 4512,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_hold_pre_zone", Value = 4513)]
    error_id_not_hold_pre_zone = 4513,
    /// <summary>
    /// Codes 4701 to 4726 cover sign-in, first pay, liveness, chapter, growth fund, month card and
    /// related reward conditions as one unbroken run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sign_info_error", Value = 4701)]
    error_id_sign_info_error = 4701,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sign_player_level_not_enough", Value = 4702)]
    error_id_sign_player_level_not_enough = 4702,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_sign_cfg_err", Value = 4703)]
    error_id_sign_cfg_err = 4703,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_aready_get_sign_reward", Value = 4704)]
    error_id_aready_get_sign_reward = 4704,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_csign_count_not_enough", Value = 4705)]
    error_id_csign_count_not_enough = 4705,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_first_pay_player_level_not_enough", Value = 4706)]
    error_id_first_pay_player_level_not_enough = 4706,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_not_finish_first_pay", Value = 4707)]
    error_id_not_finish_first_pay = 4707,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_aready_get_first_pay_reward", Value = 4708)]
    error_id_aready_get_first_pay_reward = 4708,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_first_pay_cfg_err", Value = 4709)]
    error_id_first_pay_cfg_err = 4709,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_active_value_not_enought", Value = 4710)]
    error_id_active_value_not_enought = 4710,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_liveness_reward_aready_get", Value = 4711)]
    error_id_liveness_reward_aready_get = 4711,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chapter_not_have_this_task", Value = 4712)]
    error_id_chapter_not_have_this_task = 4712,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chapter_task_reward_state_err", Value = 4713)]
    error_id_chapter_task_reward_state_err = 4713,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_chapter_reward_state_err", Value = 4714)]
    error_id_chapter_reward_state_err = 4714,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_found_reward_level_not_enough", Value = 4715)]
    error_id_found_reward_level_not_enough = 4715,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_found_reward_not_buy_found", Value = 4716)]
    error_id_found_reward_not_buy_found = 4716,
    /// <summary>
    /// This member and its neighbours keep their names as they stand. Only 4715 to 4719 travel on
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_growth_found_aready_buy", Value = 4717)]
    error_id_growth_found_aready_buy = 4717,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_found_reward_aready_getted", Value = 4718)]
    error_id_found_reward_aready_getted = 4718,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_buy_found_over_level_limit", Value = 4719)]
    error_id_buy_found_over_level_limit = 4719,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_get_month_card_reward_not_buy", Value = 4720)]
    error_id_get_month_card_reward_not_buy = 4720,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_month_card_reward_aready_get", Value = 4721)]
    error_id_month_card_reward_aready_get = 4721,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_month_card_over_time", Value = 4722)]
    error_id_month_card_over_time = 4722,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_daily_prefer_aready_buy", Value = 4723)]
    error_id_daily_prefer_aready_buy = 4723,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_free_prefer_aready_get", Value = 4724)]
    error_id_free_prefer_aready_get = 4724,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_wondful_aready_get", Value = 4725)]
    error_id_wondful_aready_get = 4725,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_wondful_no_such_type", Value = 4726)]
    error_id_wondful_no_such_type = 4726,
    /// <summary>
    /// The 5000s hold five consecutive configuration and privilege codes, 5001 to 5005.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_payid_cfg_error", Value = 5001)]
    error_id_payid_cfg_error = 5001,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_permanent_cfg_error", Value = 5002)]
    error_id_permanent_cfg_error = 5002,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_time_gift_cfg_error", Value = 5003)]
    error_id_time_gift_cfg_error = 5003,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_gift_item_str_error", Value = 5004)]
    error_id_gift_item_str_error = 5004,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_privilege_error", Value = 5005)]
    error_id_privilege_error = 5005,
    /// <summary>
    /// Codes 6001 to 6004 form the last small group before the single 7000s code.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_eggs_id_not_exist", Value = 6001)]
    error_id_eggs_id_not_exist = 6001,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_trade_id_not_exist", Value = 6002)]
    error_id_trade_id_not_exist = 6002,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_aready_get_practice_reward", Value = 6003)]
    error_id_aready_get_practice_reward = 6003,
    [global::ProtoBuf.ProtoEnum(Name = "error_id_ally_event_id_not_exist", Value = 6004)]
    error_id_ally_event_id_not_exist = 6004,
    /// <summary>
    /// 7001 is the largest value, encoded as 0xD9 0x36, because 7001 is 54 × 128 + 89. Any new
    /// value up to 16383 still fits in two varint bytes. A larger value needs three.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = "error_id_friend_full", Value = 7001)]
    error_id_friend_full = 7001,
  }

  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion

namespace proto.new_message
{
	/// <summary>
	/// Error code of the story save reply; 0 is success, as in error_id.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ERROR_CODE", EnumPassthru = true)]
	public enum ERROR_CODE
	{
		/// <summary>
		/// This is ERROR_CODE's only member, so every nonzero reply code has no name here.
		/// EnumPassthru on the contract lets protobuf-net read and write such numbers as the raw
		/// integer instead of requiring a listed member. A caller can cast the raw value to int, or
		/// test it against ERR_CODE_SUCCESS.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ERR_CODE_SUCCESS", Value=0)]
		ERR_CODE_SUCCESS = 0,
	}
}
