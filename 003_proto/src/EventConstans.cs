/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4700 to 4799,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum EventConstans
{
    Event_Chapter_Change_Task = 4700,
    Event_Chapter_Receive_Prize = ECoreEventType.EID_GetChapterGift,
    Event_Chapter_Task_Completed = ECoreEventType.EID_CloseChapterUI,
    Event_Task_Chapter_Complete = 4702,
}
