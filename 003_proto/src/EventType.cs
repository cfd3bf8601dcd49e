/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2600 to 2699,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventType
{
    public const int AddFace = ECoreEventType.EID_CurrentCastleFaceIdChanged;
    public const int Alliance_Send_Single_Help = EventConst.ALLIANCE_UPDATE_SINGLE_HELP;
    public const int ChangeMap_Event = ECoreEventType.EID_ChangMap_Event;
    public const int ChangeMap_Link = ECoreEventType.EID_ChangeMap_Link;
    public const int CityLoadDone = ECoreEventType.EID_CityLoadDone;
    public const int CloseMask = 2602;
    public const int CreateArmy = ECoreEventType.EID_TrainBarFinish;
    public const int JieSuanBattle = 2604;
    public const int MysticalResponse = 2605;
    public const int OnActivityListChanged = ECoreEventType.EID_ActivityListChanged;
    public const int OnCloseWeb = ECoreEventType.EID_OnCloseWeb;
    public const int OnUpChatInformation = ECoreEventType.EID_Chat_Data;
    public const int OnUpdateGameActStatus = ECoreEventType.EID_OnUpdateGameActStatus;
    public const int Refresh_MainMenu = ECoreEventType.EID_MainMenuRefresh;
    public const int Refresh_RedPot = ECoreEventType.EID_RefreshRedPotAlliace;
    public const int SetAlert = ECoreEventType.EID_SetAlert;
    public const int SetAlert2 = ECoreEventType.EID_SetAlert2;
    public const int SetBottomPartInfo = 2608;
    public const int TimeBarFinish = ECoreEventType.EID_FinishedTimeBar;
    public const int TimeBarReset = ECoreEventType.EID_OnBarFinished;
    public const int UnlockLandEnd = ECoreEventType.EID_UnlockLandFinished;
    public const int UpCityTech = ECoreEventType.EID_UpdateTechPanel;
    public const int UpdateCastleFace = ECoreEventType.EID_CastleFaceLeftTimeChanged;
    public const int UpdateTroopNum = 2613;
    public const int UserLevelChanged = ECoreEventType.EID_UserLevelChanged;
}
