/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 7900 to 7999,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum C2U
{
    Update_Popup_Pos = ECoreEventType.EID_Update_Popup_Position,
}
