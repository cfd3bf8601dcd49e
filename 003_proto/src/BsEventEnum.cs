/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4500 to 4599,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum BsEventEnum
{
    DeleteMarhcInManagerUi = EventEnum.OnMarchRemoveFromWait,
    OnGetMarchTimeOutResp = ECoreEventType.EID_OnGetTimeOutResp,
    OnMarchBarUpdate = EventEnum.OnMarchTimeQueueChange,
    ReloadList = SocialityConst.KingDom_Army_Listing_Update,
    RmvamyBar = 4503,
}
