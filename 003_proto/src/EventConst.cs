/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2400 to 2499,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventConst
{
    public const int ALLIANCE_HELP_ITEM = 2400;
    public const int ALLIANCE_UPDATE_HELP_BAR = 2401;
    public const int ALLIANCE_UPDATE_SINGLE_HELP = 2402;
    public const int BtnScale = 2403;
    public const int BtnScale2 = 2404;
    public const int Develop_System_Success = ECoreEventType.EID_Up_System_Research;
    public const int Fun_Button_Check = ECoreEventType.EID_OnGetSevenDayData;
    public const int GotoPosCompleted = 2407;
    public const int KindomUI_AddCollSuccess = ECoreEventType.EID_AddSuccess;
    public const int KindomUI_DeleteCollSuccess = ECoreEventType.EID_DeleteSuccess;
    public const int KindomUI_Open_AddCollPanel = ECoreEventType.EID_OpenAddPanel;
    public const int KindomUI_OpenThumbnail = ECoreEventType.EID_OpenThumbnail_Event;
    public const int KindomUI_RefreshDisMark = 2408;
    public const int KindomUI_RequestCollSuccess = ECoreEventType.EID_RequestCollSuccess;
    public const int KindomUI_ShowDisMarkAndCoordTag = EventID.SHOW_NEW_MAIL_WARNING;
    public const int KingdomRaiseInit = EventID.KINGDOM_INIT_FINISH;
    public const int Mass = ECoreEventType.EID_Battle_Mass_User_Item;
    public const int OnClickUiCityViewItem = ECoreEventType.EID_UI_UiCityViewItem;
    public const int OnRefreshCityAddition = ECoreEventType.EID_SetCityAddition;
    public const int OnRefreshCityRace = ECoreEventType.EID_Updata_City_Race;
    public const int Reform_System_Success = ECoreEventType.EID_Up_System_Reform;
    public const int RefreshMapCastleMsg = 2413;
    public const int Set_Systeo_Success = ECoreEventType.EID_Up_System_Target;
    public const int Seven_Day_Change_Date = EVENT_TYPE.SEVENDAY_GOAL_RECEVIED;
    public const int Seven_Day_Select_Day = EVENT_TYPE.SEVENDAY_GOAL_STATUS;
    public const int Time_Bar_Add_New = 2417;
    public const int UI_UPDATE_NUM = ECoreEventType.EID_AllianceHelp_Update_Num;
    public const int UIKingdom_Show_Mask = ECoreEventType.EID_Show_Other_Kingdom_Mask;
}
