/*
 * Names the magic, card and magic-box message ids as one enum whose members each take their number
 * from message_id, so a MsgNode cast to int is the wire id. The using directive lets members write
 * message_id without its namespace.
 */
using proto.new_message;

/// <summary>
/// Packet ids UIMsgMagic sends its magic, card and magic-box requests with (and names their
/// replies by in the wait-event notices); each is its message_id member.
/// </summary>
public enum MsgNode
{
    /// <summary>
    /// Every member has an explicit value, so reordering keeps each number. A member that took a
    /// message_id already used here would become a second name for that value.
    /// </summary>
    SELF_MAGIC_TOWER_INFO_REQUEST = (int)message_id.MSG_ID_Self_Magic_Info_Request,
    CASTLE_MAGIC_DETAIL_INFO_REQUEST = (int)message_id.MSG_ID_Castle_Magic_Detail_Info_Request,
    MAGIC_SKILL_UNLOCK_REQUEST = (int)message_id.MSG_ID_Magic_Skill_Unlock_Request,
    MAGIC_SKILL_UPGRADE_REQUEST = (int)message_id.MSG_ID_Magic_Skill_Upgrade_Request,
    MAGIC_TOWER_SKILL_PREPARE_REQUSET = (int)message_id.MSG_ID_Magic_Tower_Skill_Prepare_Request,
    /// <summary>
    /// The _RESPONSE members carry the numbers of message_id's response members, so a reply is
    /// named by its own id, not by its request's.
    /// </summary>
    MAGIC_TOWER_SKILL_PREPARE_RESPONSE = (int)message_id.MSG_ID_Magic_Tower_Skill_Prepare_Response,
    MAGIC_TOWER_SKILL_RELEASE_REQUEST = (int)message_id.MSG_ID_Magic_Tower_Skill_Release_Request,
    MAGIC_TOWER_SKILL_RELEASE_RESPONSE = (int)message_id.MSG_ID_Magic_Tower_Skill_Release_Response,
    MAGIC_LEVEL_UP_REQUEST = (int)message_id.MSG_ID_Magic_Level_UpGarde_Request,
    CARD_STARS_REQUEST = (int)message_id.MSG_ID_Get_Card_Stars_Time_Request,
    LEATUE_HELP_APPLY_REQUEST = (int)message_id.MSG_ID_league_help_apply_request,
    DELETE_CARD_FORM_READY_REQUEST = (int)message_id.MSG_ID_Delete_Card_From_Ready_Request,
    GET_CARD_HELP_INFO_REQUEST = (int)message_id.MSG_ID_Get_Card_Help_Info_Request,
    CHECK_CARD_USED_REQUEST = (int)message_id.MSG_ID_If_Card_Can_Used_Request,
    CHECK_CARDS_USED_REQUEST = (int)message_id.MSG_ID_Check_Card_Release_Request,
    GET_MAGIC_BOZ_INFO_REQUEST = (int)message_id.MSG_ID_Get_Magic_Box_Info_Request,
    OPEN_MAGIC_BOX_REQUEST = (int)message_id.MSG_ID_Open_Magic_Box_Request,
    OPEN_MAGIC_BOX_RESPONSE = (int)message_id.MSG_ID_Open_Magic_Box_Response,
    SHOP_BUYITEM_USE_REQUEST = (int)message_id.MSG_ID_buyItemUse_Request,
}
