/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 3400 to 3499,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventName
{
    public const int ConnectLogic = EventEnum.ConnectLogic;
    public const int ERoll_Card = ECoreEventType.EID_Show_Card_info;
    public const int ERollback_Card = ECoreEventType.EID_ResetCardPosition;
    public const int GemUpdateRes = ECoreEventType.EID_NotifyUpdateGemResult;
    public const int SYSTEM_FOLLOW_COMP = ECoreEventType.EID_Up_System_Target;
    public const int SYSTEM_RESEARCH_COMP = ECoreEventType.EID_Up_System_Research;
    public const int SYSTEM_RESEARCH_TARGET = ECoreEventType.EID_Up_System_Reform;
    public const int WH_EquipItemClicked = ECoreEventType.EID_EquipFillItemClicked;
    public const int WH_GemItemClicked = ECoreEventType.EID_GemFillItemClicked;
    public const int WH_MaterialItemClicked = ECoreEventType.EID_MaterialFillItemClicked;
}
