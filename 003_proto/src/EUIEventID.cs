/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 3000 to 3099,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum EUIEventID
{
    Alli_Donate_List2 = ECoreEventType.EID_Alliance_pop_Donate_Init_Tab2,
    Alli_donate_Top_100 = ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank,
}
