/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5100 to 5199,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum EventTypes
{
    AddTimer = EventID.HandleProgressbar,
    ChangeEquipState = 5101,
    EquipChange = ECoreEventType.EID_EquipUpdate,
    EquipUpdate = ECoreEventType.EID_NotifyUpdateGemResult,
    RefreshForgeDataMgr = ECoreEventType.EID_Operation_Equip,
}
