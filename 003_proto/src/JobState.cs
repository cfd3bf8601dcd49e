/// <summary>
/// State of a hero post (PlayerJobInfo.state): 0 locked, 1 unlocked (UIHeroJob draws the posts so).
/// </summary>
public enum JobState
{
    JS_UNLOCK = 1,
}
