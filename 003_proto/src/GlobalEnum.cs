/// <summary>
/// Enums callers name inside GlobalEnum. notifyEvent holds EventMgr ids of the equipment fill
/// items: the edit-mode switch is ECoreEventType's EID_SetEquipEditMode, the click (drop check) its
/// EID_EquipFillItemClicked, which the forge and the warehouse hear.
/// </summary>
public sealed class GlobalEnum
{
    public enum notifyEvent
    {
        event_check_equip_candrop = ECoreEventType.EID_EquipFillItemClicked,
        event_set_equip_edit_mode = ECoreEventType.EID_SetEquipEditMode,
    }
}
