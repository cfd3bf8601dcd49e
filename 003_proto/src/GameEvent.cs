/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2700 to 2799,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// The C2S_ members are message ids (message_id), sent with NetMgr.SendMessageToGameSvr.
/// </summary>
public sealed class GameEvent
{
    public const int add_reward = ECoreEventType.EID_OnAdd_Reward;
    public const int AfterUserGameDataChanged = ECoreEventType.EID_UserGameDataChanged;
    public const int C2S_APPROVAL_JOIN_LEAGUE = (int)proto.new_message.message_id.MSG_ID_approval_join_league_request;
    public const int C2S_REQUEST_LEAGUE_INVITE = (int)proto.new_message.message_id.MSG_ID_league_invite_request;
    public const int C2S_REQUEST_REVOKE_INVITE = (int)proto.new_message.message_id.MSG_ID_revoke_invite_request;
    public const int event_task_update = ECoreEventType.EID_Update_Page;
    public const int EVT_APK_INSTALL = 2700;
    public const int EVT_APK_NEW_ONE = 2701;
    public const int EVT_APK_NO_UPDATE = ECoreEventType.EID_ProgramVersionCheck;
    public const int EVT_CmdReqUser = 2703;
    public const int EVT_Refresh_Army_Loss = ECoreEventType.EID_RefreshSpeedUIBar;
    public const int GAME_ACT_UPDATE = 2705;
    public const int LEAGUE_MEMBER_CANCEL = ECoreEventType.EID_RevokeInite;
    public const int LEAGUE_MEMBER_OPTION = ECoreEventType.EID_SendIniteSuc;
    public const int MagicBox_AllUpdate = ENG_CLIENT_EVENTCODE.E_Get_Maginc_Treasure_Info;
    public const int RSP_ADD_LIMIT_ACTIVITY = 2709;
    public const int RSP_HERO_JOBED = ECoreEventType.EID_Set_Hero_Job;
    public const int RSP_JOB_UNLOCK = 2711;
    public const int RSP_NO_ACTIVITES = 2712;
    public const int S2C_GET_WONDFUL_REWARD_RESPONSE = ECoreEventType.EID_OnGetActReward;
    public const int UI_ReWard = ECoreEventType.EID_Common_Reward_Items;
    public const int Update_DailyTask = ECoreEventType.EID_Update_Daily_Task;
    public const int ViewJoinRecordNotice = ECoreEventType.EID_DeleteInvitorItem;
}
