/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 3800 to 3899,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class GameEventType
{
    public const int ChatTypeChanged = EventConstant.Event_Switch_chat_Type;
    public const int EMAIL_MAIL_CANCEL_COLLECT = ECoreEventType.EID_DeCollect_email_byid;
    public const int EMAIL_MAIL_COLLECT = ECoreEventType.EID_Collect_email_byid;
    public const int EMAIL_MAIL_DELETE = ECoreEventType.EID_Delete_email_byid;
    public const int GE_OnCastle_Race_Change = 3804;
    public const int GetHistoryChatDetails = ECoreEventType.EID_Send_Chat;
    public const int ItemInfoChange = ECoreEventType.EID_ItemInfoUpdate;
    public const int NOTIFY_NEWS = 3805;
    public const int PrivateChatCountChanged = ECoreEventType.EID_Single_Chat;
    public const int RemoveChatPrefab = ECoreEventType.EID_Clear_Chat;
    public const int SendChatResult = ECoreEventType.EID_Chat_Result;
}
