/*
 * Queues guide steps that may open only while a given screen is showing. PushGuide adds an entry
 * to the end of the queue. Each Update call removes the oldest entry and, if that entry's screen
 * condition holds at that moment, asks GuideMgr to open its step. An entry whose condition fails
 * is discarded, not retried. The screen checks read UIMgr's opened-page lists and the active state
 * of the alliance city and kingdom pages.
 */
using System.Collections.Generic;

/// <summary>
/// Update has no case for NONE or NORMAL, so such entries are removed without opening anything.
/// </summary>
public enum GuideElementType
{
    NONE,
    NORMAL,
    /// <summary>
    /// InMainMenu to InUi tell where a guide element lives.
    /// </summary>
    InMainMenu,//主菜单UI界面上的元素
    InAlliane,//联盟界面上的元素
    InKingdom,//王国场景中的元素
    InUi,//通用窗口上的元素
}

public class GuideElementData
{
    public int StepId;
    public GuideElementType GuideType;
    /// <summary>
    /// Arg is read only for InUi entries, where it must be a UiGuideArg naming the page that has to
    /// be active.
    /// </summary>
    public IArg Arg;
}

public class MainMenuGuideArg : IArg
{
}

public class AllianceGuideArg : IArg
{
}


public class KingdomGuideArg : IArg
{
}

public class UiGuideArg : IArg
{
    public EUIPage Page;
}

public static class GuideUtils
{
    /// <summary>
    /// Keeps the entry most recently taken by Update, even after it has been removed from the
    /// queue.
    /// </summary>
    private static GuideElementData _currentGuideData;

    private static readonly List<GuideElementData> Guides = new List<GuideElementData>();
    /// <summary>
    /// Handles at most one queued entry per call, whatever the outcome.
    /// </summary>
    public static void Update()
    {
        _currentGuideData = PeekGuide();

        if (_currentGuideData == null)
        {
            return;
        }

        PopGuide();

        switch (_currentGuideData.GuideType)
        {
            case GuideElementType.InAlliane:
                if (IsInAllianceCity())
                {
                    GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                }
                break;
            case GuideElementType.InKingdom:
                if (IsInKingdom())
                {
                    GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                }
                break;
            case GuideElementType.InMainMenu:
                if (IsInMainMenu())
                {
                    GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                }
                break;
            case GuideElementType.InUi:
                var arg = _currentGuideData.Arg as UiGuideArg;
                if (arg != null && IsActive(arg.Page))
                {
                    GuideMgr.Instance.RealOpenRechange(_currentGuideData.StepId);
                }
                break;
        }
    }

	public static void PushGuide(GuideElementData guideData)
    {
        Guides.Add(guideData);
    }


    private static void PopGuide()
    {
        var g = PeekGuide();
        if (g != null)
        {
            Guides.RemoveAt(0); 
        }
    }

    private static GuideElementData PeekGuide()
    {
        if (Guides.Count > 0)
        {
            var data = Guides[0];
            return data; 
        }

        return null;
    }

    public static void ClearGuide()
    {
        Guides.Clear();
    }

    #region 检查逻辑
    /// <summary>
    /// Returns true when either UIMgr list is null, when any front UI is open, or when any opened
    /// page is outside the base set: main menu, null, kingdom, scene tag, overview and alliance
    /// city. It returns false only when every opened page is in that set.
    /// </summary>
    public static bool HasOpenUi()
    {
        if (UIMgr.Instance.UIOpened != null && UIMgr.Instance.UIFrontOpened != null)
        {
            if (UIMgr.Instance.UIFrontOpened.Count > 0)
            {
                return true;
            }

            for (int i = 0, len = UIMgr.Instance.UIOpened.Count; i < len; i++)
            {
                UIData data = UIMgr.Instance.UIOpened[i];
                if (data.PageID == EUIPage.UI_MainMenu || data.PageID == EUIPage.UI_Null || data.PageID == EUIPage.UI_Kingdom || data.PageID == EUIPage.UI_SceneTag || data.PageID == EUIPage.UI_Over_View || data.PageID == EUIPage.UI_AllianceCity)
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Requires the page to be registered, to have a GameObject, and for that object to be
    /// activeSelf. Inactive parents are not considered.
    /// </summary>
    public static bool IsActive(EUIPage page)
    {
        var uidata = UIMgr.Instance.GetPage(page);
        return uidata != null && uidata.UIGo && uidata.UIGo.activeSelf;
    }

    /// <summary>
    /// 联盟城
    /// </summary>
    /// <returns></returns>
    public static bool IsInAllianceCity()
    {
        return IsActive(EUIPage.UI_AllianceCity) && !HasOpenUi();
    }

    /// <summary>
    /// 城池界面
    /// </summary>
    /// <returns></returns>
    public static bool IsInMainMenu()
    {
        // The main-menu check holds when neither the alliance city nor the kingdom page is active
        // and no other UI is open.
        return !IsActive(EUIPage.UI_AllianceCity) && !IsActive(EUIPage.UI_Kingdom) && !HasOpenUi();
    }

    public static bool IsInKingdom()
    {
        return IsActive(EUIPage.UI_Kingdom) && !HasOpenUi();
    }
    #endregion
}
