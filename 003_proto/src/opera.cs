/*
 * Names the server's time-queue operation kinds for client code; because each value is cast from
 * internal_operate_type, an opera and the server's number convert with a plain int cast in either
 * direction.
 */
using proto.new_message;

/// <summary>
/// The server's time-queue operation kinds under the names NetUsefulTool maps to and from
/// TimeQueueType; the numbers are internal_operate_type's.
/// </summary>
public enum opera
{
    /// <summary>
    /// Values are compile-time constants taken from the protocol enum, so a renumbering there
    /// reaches this enum only after a rebuild.
    /// </summary>
    OPT_NONE = (int)internal_operate_type.internal_operate_type_none,
    OPT_CREATE_BUILD = (int)internal_operate_type.internal_operate_type_build,
    OPT_CREATE_TROOP = (int)internal_operate_type.internal_operate_type_create_army,
    OPT_CREATE_TRAP = (int)internal_operate_type.internal_operate_type_create_kit,
    OPT_CREATE_EQUIP = (int)internal_operate_type.internal_operate_type_forge,
    OPT_SCIENCE = (int)internal_operate_type.internal_operate_type_technology,
    OPT_RECOVER_TROOP = (int)internal_operate_type.internal_operate_type_cure_army,
    OPT_RECOVER_TRAP = (int)internal_operate_type.internal_operate_type_cure_kit,
    OPT_UNLOCK_LAND = (int)internal_operate_type.internal_operate_type_unlock,
    OPT_CHANGE_RACE = (int)internal_operate_type.internal_operate_type_change_race,
    OPT_CREATE_JINGBING = (int)internal_operate_type.internal_operate_type_recruit_army,
    OPT_DELETE_BUILD = (int)internal_operate_type.internal_operate_type_delete_build,
    OPT_ALLIANCE_HELP = (int)internal_operate_type.internal_operate_type_save_hero,   // alliance help on a hero (name and level shown)
    /// <summary>
    /// These three names carry the daily, league and VIP task kinds, not a separate speed-up
    /// operation.
    /// </summary>
    OPT_SPEEDUP_DAILY_POINT = (int)internal_operate_type.internal_operate_type_daily_task,
    OPT_SPEEDUP_LEAGUE_POINT = (int)internal_operate_type.internal_operate_type_league_task,
    OPT_SPEEDUP_VIP_POINT = (int)internal_operate_type.internal_operate_type_vip_task,
}
