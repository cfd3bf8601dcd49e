/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5600 to 5699,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class UIEvent
{
    public const int GET_CACHE_PLAYER_INFO = EventID.UpdatePlayerInfo;
    public const int ITEM_BUFF_INFO = 5601;
    public const int PLAYER_CASTLES_INFO = ECoreEventType.EID_Get_Player_Castle_Info;
}
