/// <summary>
/// Red-dot status of an event tab (GameActStatus.Status): DataMgr sets 1 for a tab to show and
/// 0 for none.
/// </summary>
public enum EGameActStatusType
{
    NO_REDPOINT = 0,
}
