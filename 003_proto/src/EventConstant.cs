/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2100 to 2199,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventConstant
{
    /// <summary>
    /// Literal ids here start at 2100 and are not consecutive, so check a new literal against every
    /// member before using it; two members with one number are one event.
    /// </summary>
    public const int ActDataChanged = 2100;
    public const int Bar_Guide_MianMenu = ECoreEventType.EID_Bar_Guide_MianMenu;
    public const int Change_Top_State = ECoreEventType.EID_Change_Top_State;
    public const int ChangeButtomDepth = ECoreEventType.EID_ChangButtomDepth;
    public const int City_Change_Check_Event = ECoreEventType.EID_City_Change_Check_Event;
    /// <summary>
    /// Close_Email_Info_UI holds EID_Reflash_MailPanel's number, so it is dispatched and heard
    /// together with every listener of that event.
    /// </summary>
    public const int Close_Email_Info_UI = ECoreEventType.EID_Reflash_MailPanel;
    public const int EnableBuffVewNum = 2101;
    public const int EnterLandEnableState = ECoreEventType.EID_CityLandStateChanged;
    public const int Event_Switch_chat_Type = 2102;
    public const int Event_TimeBarMgr_UpdateMagic_View = 2103;
    public const int Event_UpdateAllMagicCardState = 2104;
    public const int Event_UpdateLeagueHelpState = 2105;
    public const int HideSectionBtn = ECoreEventType.EID_HideSectionBtn;
    public const int LeagueFailedHelpResponse = ECoreEventType.EID_LeagueFailedHelp;
    public const int LiveNessChanged = ECoreEventType.EID_LiveNessChanged;
    public const int MoveDownBottomBtn = ECoreEventType.EID_MoveDownBottomBtn;
    public const int Notify_OtherMarchInfoAdd = ECoreEventType.EID_OtherMarchInfoAdd;
    public const int NtfActBtnStatusChanged = ECoreEventType.EID_NtfActBtnStatusChanged;
    public const int OnCurrentCastleFaceIdChanged = ECoreEventType.EID_CurrentCastleFaceIdChanged;
    /// <summary>
    /// EventID.UPDATE_FRIEND is set to this member, so 2106 is one event under both names.
    /// </summary>
    public const int OnLineNtfEvt = 2106;
    public const int OnUnReadNumEvt = ECoreEventType.EID_Single_Chat;
    /// <summary>
    /// Open_CloudMask and OpenCloudMaskEvt both hold EID_OpenCloudMask, so they are two names for
    /// one event.
    /// </summary>
    public const int Open_CloudMask = ECoreEventType.EID_OpenCloudMask;
    public const int OpenCloudMaskEvt = ECoreEventType.EID_OpenCloudMask;
    public const int OpenFaceBookSetupEvt = 2108;
    public const int Player_Leave_Map_Event = 2109;
    public const int PressBottomBtn = ECoreEventType.EID_PressMainBtmBtn;
    public const int ReConnect_TaskEvent = 2111;
    public const int Refresh_Section_Btn = ECoreEventType.EID_RefreshSectionBtn;
    public const int RefreshProBarForLeague = ECoreEventType.EID_RefreshProBarHelp;
    public const int Send_First_Recharge_Info_Response = ECoreEventType.EID_Set_btn_PayActiv_State;
    /// <summary>
    /// This name holds EID_AfterOverViewToggleComplete's number, so a listener here also runs on
    /// that event's dispatches.
    /// </summary>
    public const int Server_Response_OnLine_Box_Info_Changed = ECoreEventType.EID_AfterOverViewToggleComplete;
    public const int Set_Magic_Debuff_Effect = ECoreEventType.EID_OnSet_Magic_Debuff_Effect;
    /// <summary>
    /// EventID.EVENT_BTN_ALLIANCE_BTN and EventId.RedPotNumChanged hold the same id, so all three
    /// names are one event with one payload type.
    /// </summary>
    public const int Set_Main_Btn_Num_State_Event = ECoreEventType.EID_Set_Main_Btn_Num_State;
    /// <summary>
    /// EventID.EVENT_UI_CITYBUFFCHANGED is defined from this member, so changing 2113 moves that
    /// event too.
    /// </summary>
    public const int SetBuffViewNum = 2113;
    public const int Show_MainUI_FX = ECoreEventType.EID_ShowMainUIFX;
    /// <summary>
    /// Show_MainUI_FX_Res is its own event, 2114, and not a second name for Show_MainUI_FX above.
    /// </summary>
    public const int Show_MainUI_FX_Res = 2114;
    public const int Task_Guid_MainMenu = ECoreEventType.EID_Update_Task_Guide_MianMenu;
    public const int UpAllianceCount = ECoreEventType.EID_BtnAlliHelpCount;
    public const int UpCityBuffNumEvt = ECoreEventType.EID_UpCityBuffNum;
    public const int Update_Task_Id = ECoreEventType.EID_Update_Task_Id;
    public const int UpdateAlArmNum = 2116;
    public const int UpdateChapterInfo = ECoreEventType.EID_ChapterInfoChanged;
    /// <summary>
    /// The number comes from GameEvent rather than ECoreEventType, and
    /// EventId.LIMITACTIVITIESSCOREUSEITEM is set to the same member, so the two names are one
    /// event.
    /// </summary>
    public const int UpdateLimitActivitScoreState = GameEvent.RSP_NO_ACTIVITES;
}
