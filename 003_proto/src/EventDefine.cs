/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2900 to 2999,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventDefine
{
    public const int BottomShowOrHidden = 2900;
    public const int CameraSet = 2901;
    public const int CloseTaskPop = ECoreEventType.EID_Refresh_UI;
    public const int KINGDOM_CHANGED_POSITION_REQUEST = ECoreEventType.EID_Update_Popup_Position;
    public const int MagicArrayUp = 2903;
    public const int MagicGoodsUp = ECoreEventType.EID_Up_Magic_Point_Goods;
    public const int ON_RECEIVE_ORDER_PRIZE = ECoreEventType.EID_Alliance_ACC_Order_Open_Pop;
    public const int OnCipherState = ECoreEventType.EID_Get_Daily_Task_Cipher;
    public const int OpenUserTaskWindow = ECoreEventType.EID_OnUiClosed;
    public const int PackStatusChange = ECoreEventType.EID_ReConnectSucceed;
    public const int RefreshEverydayTask = ECoreEventType.EID_Update_Type_Daily_Task;
    public const int RemoveGetNewItem = ECoreEventType.EID_Set_Main_Btn_Num_State;
    public const int Show_Reward_Items = ECoreEventType.EID_Show_Reward_Items;
    public const int ShowBagUseResponse = ECoreEventType.EID_ShowItemUseResponse;
    public const int ShowUiSpeedUp = 2906;
    public const int UpdateFulfullTime = ECoreEventType.EID_Update_Task_Fulfill_Time;
}
