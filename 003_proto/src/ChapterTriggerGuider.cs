/// <summary>
/// 章节化的新手引导
/// </summary>
public class ChapterTriggerGuider : BaseGuider
{
    /// <summary>
    /// Singleton; Dispose clears the stored instance, so the next Instance access builds a new one.
    /// </summary>
    protected ChapterTriggerGuider()
    {
    }

    public static void Dispose()
    {
        _ins = null;
    }

    private static ChapterTriggerGuider _ins;
    public static ChapterTriggerGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                return _ins;
            }

            _ins = new ChapterTriggerGuider();
            return _ins;
        }
    }


    public override void StartGuide()
    {
        // The current guide ID is saved before StopGuilde and written back afterwards, so
        // ChapterMoudle.StartGuide runs with the same step ID.
        int step = GuideMgr.Instance.CurrentGuideID;
        GuideMgr.Instance.StopGuilde(false);
        GuideMgr.Instance.CurrentGuideID = step;

        ChapterMoudle.StartGuide();
    }

    public override void CompleteGuide()
    {
    }
}
