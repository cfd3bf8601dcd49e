/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2800 to 2899,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EGameEvent
{
    public const int CALL_ADDSPEED = EventID.UpdateTrainAddition;
    public const int CALL_TRAIN_OR_TRAP = EventID.ReturnFormServer;
    public const int EGET_FINANCE_UPDATE = 2802;
    public const int EGET_LBUTTON_CHANGESTATE = ECoreEventType.EID_PressMainBtmBtn;
    public const int EGET_LBUTTON_CHANGSELECTURE = ECoreEventType.EID_Set_Main_Btn_Num_State;
    public const int EGET_MAIL_GET_REWARD_SUCCESS = ECoreEventType.EID_Email_Get_Reward_Success;
    public const int EGET_MAIL_UPDATE_GET_REWARD_STATE = ECoreEventType.EID_Get_email_Gift_byid;
    public const int EGET_MAIL_UPDATE_NUM = ECoreEventType.EID_UpdateEmailItem;
    public const int Event_Action_Alliance_Create_Pos = 2806;
    public const int Event_Button_Click_Num = ECoreEventType.EID_Set_Main_Btn_Num_State;
    public const int Event_SceneMgr_ResetScene = 2808;
    public const int EVENT_TRAIN_BAR_FINISH = ECoreEventType.EID_TrainBarFinish;
    public const int EVENT_TRAIN_BAR_REFRESH = ECoreEventType.EID_RefreshSpeedUIBar;
    public const int Event_User_Alliance_City_Update = ECoreEventType.EID_Update_Allince_City_Info;
    public const int Event_User_Alliance_Flag_Update = EventArg.AllianceFlagManagementUIInfo;
    public const int GameEvent_Change_Ob = ECoreEventType.EID_Up_Relics_Worship;
    public const int GameEvent_Change_Relic = ECoreEventType.EID_ChangeRelicResponse;
    public const int GameEvent_Update_Ranking_List = ECoreEventType.EID_GetActivityPlayerRank;
}

/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 7000 to 7099,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum EgameEvent
{
    EVENT_GAME_ACT_STATUS_UPDATE = ECoreEventType.EID_OnUpdateGameActStatus,
}
