/// <summary>
/// Codes the two daily task operations: MakeTask as 1 and GetReward as 2.
/// </summary>
public enum DailyTaskOperationType
{
    MakeTask = 1,
    GetReward = 2,
}
