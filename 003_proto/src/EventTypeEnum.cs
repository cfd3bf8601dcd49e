/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5200 to 5299,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventTypeEnum
{
    public const int AllianceInvitorRevoke = ECoreEventType.EID_RevokeInite;
    public const int AllianceInvitSendd = ECoreEventType.EID_SendIniteSuc;
    public const int AutoBruit = 5200;
    public const int DestroyAllianceInvitorItem = ECoreEventType.EID_DeleteInvitorItem;
}
