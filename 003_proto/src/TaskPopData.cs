/// <summary>
/// Carries what the daily task popup needs: the task, the state of its task group, and the id of
/// the user who owns the task.
/// </summary>
public class TaskPopData
{
    public TaskPopData(TaskData taskData, TaskTypeDate taskTypeData, int userId)
    {
        Data = taskData;
        TypeData = taskTypeData;
        UserId = userId;
    }

    public TaskData Data { get; private set; }
    public TaskTypeDate TypeData { get; private set; }
    public int UserId { get; private set; }
}
