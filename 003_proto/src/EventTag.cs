/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4200 to 4299,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventTag
{
    public const int Event_Init_My_Rank = ECoreEventType.EID_Alliance_Technology_Event_Init_My_Rank;
    public const int Update_Alliance_Technology = ECoreEventType.EID_Update_Alliance_Technology;
    public const int Update_Alliance_Technology_LevelUp = ECoreEventType.EID_Update_Alliance_Technology_LevelUp;
    public const int Update_Alliance_Technology_List = ConstGUIEvent.UI_LEAGUE_TECHNOLOGY_LIST_REFRESH;
    public const int Update_Alliance_Technology_System = ECoreEventType.EID_Upodate_Alliance_Technology_System;
}
