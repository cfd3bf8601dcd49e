/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 4000 to 4099,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class AppEvent
{
    public const int Adorn_Gem_response = ECoreEventType.EID_NotifyUpdateGemResult;
    public const int AllianceDonatesUI_GetTroopInfo_done = 4000;
    public const int AllianceEditNameUI_RefreshRankTab = 4001;
    public const int Check_March = ECoreEventType.EID_OnClickMarchItemCheck;
    public const int Mass_response2 = ECoreEventType.EID_Get_Mass_response2;
    public const int OnSendChat = ECoreEventType.EID_Chat_Result;
    public const int UiInlayGem_ItemClicked = ECoreEventType.EID_GemFillItemClicked;
}
