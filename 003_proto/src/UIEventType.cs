/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 3600 to 3699,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class UIEventType
{
    public const int Act_List_Unfold = 3600;
    public const int CityDevelopTimeChange = ECoreEventType.EID_UpdateTechPanel;
    public const int CommonSpeedChange = ECoreEventType.EID_RefreshSpeedUIBar;
    public const int DataPropertyChanged = ECoreEventType.EID_DataChanged;
    public const int FinishQueueBar = EventType.TimeBarFinish;
    public const int Friend_Add_Suc_Callback = ECoreEventType.EID_Add_PrivateFriend_Nty;
    public const int Friend_Apply_Ntf = 3605;
    public const int Friend_Delete_Suc_Callback = 3606;
    public const int GameRestart = ECoreEventType.EID_GameRestart;
    public const int RCMNull = 3607;
    public const int RefreshTimeQueue = 3608;
    public const int ReloadDevelopTips = 3609;
    public const int ReloadTroopTips = 3610;
    public const int Task_Speed_Up = ECoreEventType.EID_Update_Task_Fulfill_Time;
    public const int UpdateMarchInfo_Del = 3612;
    public const int UpdateQueueInfo = EventID.HandleProgressbar;
    public const int WallBreak = 3614;
}
