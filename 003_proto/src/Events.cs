/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 3500 to 3599,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class Events
{
    public const int ACT_CONTENT_TOGGLE = 3500;
    public const int ACT_DETAIL_INFO_RESP = ECoreEventType.EID_OnGetActDetailInfo;
    public const int ACT_DETAIL_REWARD_RESP = ECoreEventType.EID_OnGetActReward;
    public const int ACT_FAV_DATA_RESP = ECoreEventType.EID_FavListChanged;
    public const int ACT_FAV_REWARD_RESP = 3502;
    public const int ACT_MONTH_CARD_REWARD_RESP = ECoreEventType.EID_OnGetMonthCardReward;
    public const int ACTIVITY_LIST_RESP = ECoreEventType.EID_ActivityListChanged;
    public const int ATTR_INFO_UPDATED = EventID.EVENT_UI_PLAYERATT_UPDATE;
    public const int DevelopUpgrade = ECoreEventType.EID_SetTechPanel;
    public const int RefreshProgressBar = ECoreEventType.EID_RefreshSpeedUIBar;
    public const int SHOW_FUND_UI = 3507;
    public const int UpdatePlayerInfo = ECoreEventType.EID_UpdateRes;
    public const int UpdateTechInfo = ECoreEventType.EID_UpdateTechPanel;
    public enum EventId
    {
        ButtonNewCount = ECoreEventType.EID_Set_Main_Btn_Num_State,
        ItemCard = 3510,
        ItemUseSuccess = ECoreEventType.EID_CityFaceItemChanged,
        NotifyAnyItemInfoChanged = ECoreEventType.EID_ItemInfoUpdate,
        OpenBox = ECoreEventType.EID_ShowItemUseResponse,
        ShopRefresh = ECoreEventType.EID_UpdateRes,
    }
}
