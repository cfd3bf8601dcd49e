/// <summary>
/// Enums callers name inside GlobalEnum. notifyEvent holds EventMgr ids of the equipment fill
/// items: the edit-mode switch is ECoreEventType's EID_SetEquipEditMode, the drop check a new
/// number in the band 8700 to 8799.
/// </summary>
public sealed class GlobalEnum
{
    public enum notifyEvent
    {
        event_check_equip_candrop = 8700,
        event_set_equip_edit_mode = ECoreEventType.EID_SetEquipEditMode,
    }
}
