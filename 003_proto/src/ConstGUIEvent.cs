/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 6400 to 6499,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class ConstGUIEvent
{
    public const int UI_LEAGUE_TECHNOLOGY_LEVEL_UP = ECoreEventType.EID_Update_Alliance_Technology_LevelUp;
    public const int UI_LEAGUE_TECHNOLOGY_LIST_REFRESH = ECoreEventType.EID_Refresh_Alliance_Technology_List;
}
