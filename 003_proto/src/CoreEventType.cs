/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5900 to 5999,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum CoreEventType
{
    ENABLE_LANDBTN = 5900,
    EVENT_ENABLE_LANDBTN = 5901,
    SHOW_NEWS = ECoreEventType.EID_Set_Main_Btn_Num_State,
    UpdateEquipDetailBtnStatus = ECoreEventType.EID_EquipDetailBtnStatusChanged,
}
