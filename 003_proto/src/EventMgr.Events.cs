/// <summary>
/// The id holders callers name inside EventMgr, and the dispatch form that takes the id and the
/// data without building the CoreEvent first. Each id is the ECoreEventType event the callers'
/// handlers are named after, or a new number in the band 8600 to 8699.
/// </summary>
public partial class EventMgr
{
    /// <summary>
    /// Same as DispatchEvent(new CoreEvent&lt;T&gt;(type, data)).
    /// </summary>
    public void DispatchEvent<T>(int type, T data)
    {
        DispatchEvent(new CoreEvent<T>(type, data));
    }

    public sealed class EventType
    {
        public const int ADD_ProductionShow = ECoreEventType.EID_Up_Show_Award;
        public const int ADD_ReWard = ECoreEventType.EID_Common_Reward_Items;
        public const int LodingState = ECoreEventType.EID_ChangeLoadingState;
    }

    public enum UsrDefinedEvent
    {
        CurrentCastleFace_Set = ECoreEventType.EID_CurrentCastleFaceIdChanged,
        CastleNameStatusChanged = ECoreEventType.EID_CastleNameStatusChanged,
        SetKingNameAndLandMarkName = 8600,
    }

    public sealed class Event_Type
    {
        public const int Event_BuildIconClick = ECoreEventType.EID_ClickBuildIcon;
        public const int Event_GrowFund_Detail = ECoreEventType.EID_ClickFundDetail;
        public const int Event_GrowFund_Detail_Info = ECoreEventType.EID_Get_FundDetail_Info;
        public const int Event_MonthCard_Info = ECoreEventType.EID_Get_MonthCard_Info;
    }
}
