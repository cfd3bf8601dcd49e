/// <summary>
/// Seven-day goal states (SevenDayData's State, from the goal's finish value): 1 done and its
/// reward ready, 2 reward taken (SevenDayData sets 2 after the claim).
/// </summary>
public enum GOAL_STATE
{
    READY = 1,
    RECEIVED = 2,
}
