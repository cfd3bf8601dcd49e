/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4300 to 4399,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventMgrEventType
{
    public const int EventMgrEventType_NetReConnectSucceed = ECoreEventType.EID_ReConnectSucceed;
    public const int EventMgrEventType_NetWorkState = 4301;
    public const int EventMgrEventType_SetCastleDefaultId = ECoreEventType.EID_OnSetCastleDefaultID;
    public const int EventType_Guide_Get_TouchPanel_Btn = 4302;
    public const int EventType_ScreenTransformFinished = ECoreEventType.EID_Update_Popup_Position;
    public const int EventType_Update_Res_Num_Touch = ECoreEventType.EID_Update_Res_Num;
}
