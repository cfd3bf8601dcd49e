/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 7700 to 7799,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class ET
{
    public const int ON_ALLY_EVENT_REWARD = ECoreEventType.EID_Ally_Event_Reward_response;
    public const int ON_ITEM_BUY = 7700;
}
