/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 6900 to 6999,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class Event_Enum
{
    public const int GUIDE_ENTER_UI = 6900;
    public const int OPEN_COLLECT_ADD_PANEL = ECoreEventType.EID_OpenAddPanel;
}
