/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 6300 to 6399,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EVENT
{
    public const int SYSTEM_CHANGLIST = ECoreEventType.EID_Up_System_Research;
    public const int SYSTEM_UPTARGET = ECoreEventType.EID_Up_System_Target;
}
