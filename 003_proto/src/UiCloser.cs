/// <summary>
/// Static shortcut that asks UIMgr to close the technology page.
/// </summary>
public static class UiCloser
{
    public static void CloseTechnology()
    {
        UIMgr.Instance.Close(EUIPage.UI_Technology);
    }
}
