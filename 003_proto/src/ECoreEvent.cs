/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5400 to 5499,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class ECoreEvent
{
    public const int OpenBuildIconView = ECoreEventType.EID_ClickBuildIcon;
    public const int UI_CastleObj_Attacked = 5401;
    public const int UI_LandIncObj_GetReward = EventConstant.Show_MainUI_FX_Res;
}
