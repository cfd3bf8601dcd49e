/// <summary>
/// The daily-task events UiTaskPop hears: the same events UIDailyTask hears under EventDefine,
/// with the same numbers.
/// </summary>
public sealed class MsgId_sc
{
    public const int MSGID_SC_DAILY_TASK_FULFILL = EventDefine.UpdateFulfullTime;
    public const int MSGID_SC_DAILY_TASK_INFO = EventDefine.RefreshEverydayTask;
}
