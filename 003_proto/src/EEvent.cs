/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2500 to 2599,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EEvent
{
    public const int AFTER_OVERVIEW_TOGGLE = 2500;
    public const int Alliance_On_QianStack_Data_Refresh = ECoreEventType.EID_Alliance_Technology_Event_Init_My_Rank;
    public const int Alliance_On_Tech_Data_RefreshAfterFresh = EventTag.Update_Alliance_Technology;
    public const int Alliance_On_Tech_Upgrade = ECoreEventType.EID_Update_Alliance_Technology_LevelUp;
    public const int Alliance_On_War_Diplomacy_List = 2504;
    public const int Alliance_On_War_Dynamics_List = 2505;
    public const int Alliance_On_War_History_List = 2506;
    public const int Alliance_On_WoodStack_Data_Refresh = ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank;
    public const int Alliance_On_YellowAudit_Data_Refresh = 2508;
    public const int Alliance_UpDate_Single_building = 2509;
    public const int EE_Add_marchbar_ui = ECoreEventType.EID_UpdateProgressBar;
    public const int League_Update_LevelHelp_UI = 2511;
    public const int Pop_Add_Alliance_Tech_Info_Windows = ConstGUIEvent.UI_LEAGUE_TECHNOLOGY_LIST_REFRESH;
    public const int Pop_Alliance_LogPush_Infos = 2513;
    public const int RefrashMarch_set = ECoreEventType.EID_Battle_Join_Mass;
    public const int RefrashMassMessage = ECoreEventType.EID_Get_Mass_response2;
    public const int RefrashMoreTips = ECoreEventType.EID_Set_Main_Btn_Num_State;
    public const int SCENE_TYPE = 2517;
    public const int SETGUIDE = EventMgrEventType.EventType_Guide_Get_TouchPanel_Btn;
    public const int SHOW_EMPIRE_BTN = 2519;
    public const int Upate_Alliance_Diplomacy_List = 2520;
    public const int ZhanbarUI_RefreshUI = 2521;
}

/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 3700 to 3799,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum eEvent
{
    ITEM_FLICKER = ECoreEventType.EID_OnFavIconClicked,
    OPENITEMDIALOG = 3700,
    SDKPAYSUC = ECoreEventType.EID_AfterPaySuc,
    UI_ATTCK_MONSTER_SUC = ECoreEventType.EID_FavListChanged,
    UI_GET_HORIZION_REWARD_RESP = ECoreEventType.EID_OnGetFavReward,
    UI_GET_MONTH_CARD_REWARD = ECoreEventType.EID_OnGetMonthCardReward,
    UI_GET_SUB_TAG_DETAIL = ECoreEventType.EID_OnGetActDetailInfo,
    UI_MONTH_CARD_INFO_RESP = ECoreEventType.EID_Get_MonthCard_Info,
    UI_SDK_PAY_RESP = 3702,
}
