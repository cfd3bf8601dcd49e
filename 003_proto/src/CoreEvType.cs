/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5500 to 5599,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class CoreEvType
{
    public const int CASTL_MAGIC_REWARD = 5500;
    public const int CASTLE_MAGICSHOP_SHOWITEM = 5501;
    public const int DEFENDERTIME = 5502;
    public const int Friend_State_Ntf = ECoreEventType.EID_Friend_State_Ntf;
    public const int LeagueFailedHelp = ECoreEventType.EID_LeagueFailedHelp;
    public const int MARCH_PROGRESS_BAR_OPEN = 5503;
    public const int SHOP_BUY_SUCCESS = 5504;
}
