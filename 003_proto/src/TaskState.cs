/// <summary>
/// State of a daily task as the server sends it in taskState: 0 can be started, 1 running,
/// 2 done and its reward can be claimed, 3 claimed (the list hides it).
/// </summary>
public enum TaskState
{
    CanDoTask = 0,
    DoingTask = 1,
    CanCompleteTask = 2,
    NillTask = 3,
}
