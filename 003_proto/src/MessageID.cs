/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 6800 to 6899,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class MessageID
{
    public const int MSG_CHANGE_TASK = ECoreEventType.EID_Update_Page;
    public const int MSG_UPDATE_TASK = ECoreEventType.EID_Refresh_Task;
}
