/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 7400 to 7499,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum MarchMassEvent
{
    REFRESH_HELP_MARCH_MASS = ECoreEventType.EID_MarchPrepareArmyChanged,
}
