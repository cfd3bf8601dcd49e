/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4900 to 4999,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum EEvents
{
    BackChatMessage = ECoreEventType.EID_Send_Chat,
    BackChatResult = ECoreEventType.EID_Chat_Result,
    RemoveChatPrefab = ECoreEventType.EID_Clear_Chat,
    Show_PriOpenEmail = 4900,
    SwitchChannel = 4901,
}

/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 7100 to 7199,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public enum eEvents
{
    OnUpdateUserData = ECoreEventType.EID_MainMenuRefresh,
}
