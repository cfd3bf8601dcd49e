/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4100 to 4199,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class ChapterEvent
{
    public const int ChangeButtonState = ECoreEventType.EID_RefreshSectionBtn;
    public const int CurrentChapterTask = ECoreEventType.EID_ChapterInfoChanged;
    public const int GetRewardResp = ECoreEventType.EID_GetChapterGift;
    public const int RefreshChapterContent = (int)EventConstans.Event_Task_Chapter_Complete;
    public const int ShowLabelNew = 4104;
    public const int UpdateTargetState = 4105;
}
