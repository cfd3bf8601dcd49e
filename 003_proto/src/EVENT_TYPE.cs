/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4400 to 4499,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EVENT_TYPE
{
    public const int ACTION_SIGN_INFO = ECoreEventType.EID_Update_Sign_Item;
    public const int SEVENDAY_DATA = ECoreEventType.EID_OnGetSevenDayData;
    public const int SEVENDAY_GOAL_RECEVIED = 4400;
    public const int SEVENDAY_GOAL_STATUS = 4401;
}
