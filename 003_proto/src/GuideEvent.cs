/// <summary>
/// Guide step events passed to GuideConstants.Start with their guide id: each is 90000 plus the id,
/// as the other callers write it (Start("2301", 92301)).
/// </summary>
public enum GuideEvent
{
    EXPEDITION_DATA = 92001,
}
