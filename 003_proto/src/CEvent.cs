/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 5000 to 5099,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class CEvent
{
    public const int GoldFxAddSprite = 5000;
    public const int LoadRecruitQueueBar = 5001;
    public const int Union_Hostile_CheckRespond = ECoreEventType.EID_Alliance_Hostile_Update_State0_Request;
    public const int Union_Hostile_History_Respond = ECoreEventType.EID_Alliance_Hostile_Init_Mid1_Panel;
    public const int Union_Hostile_ResPonse = ECoreEventType.EID_Alliance_Hostile_Update_State0_ResPonse;
}
