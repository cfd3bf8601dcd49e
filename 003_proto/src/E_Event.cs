/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4800 to 4899,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum E_Event
{
    ChangeEquipState = ECoreEventType.EID_Up_Equip_State,
    LoadingNextTimeNoPic = ECoreEventType.EID_Change_Hero_Equip_Opened,
    OnEquipChanged = ECoreEventType.EID_EquipUpdate,
    OnEquipInfo = (int)EventTypes.EquipUpdate,
}
