/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5800 to 5899,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventTypeGuide
{
    public const int Set_Button_State_Event = EventID.MOVE_CASTLE_CONFIRM;
    public const int Set_Player_Build_Pos_Event = ECoreEventType.EID_Set_Player_Build_Pos_Event;
    public const int TouchPanel_MovedUI_Close_Event = ECoreEventType.EID_Moved_Close_UIPage;
    public const int TouchTransfer_GuideMask_Event_2 = ECoreEventType.EID_Release_10029_Success;
}
