/// <summary>
/// Technology categories: the leading digit of a Research row's position (Utils.GetTp), which
/// UiOpener.OpenTechnology passes as the tab to show. Numbered in the tab-bar order of
/// UITechnology's maps; the later three (from Economic) sit past the bar's visible part.
/// </summary>
public enum TechType
{
    TECH_TYPE_Naval = 1,
    TECH_TYPE_Infantry = 2,
    TECH_TYPE_Vehicle = 3,
    TECH_TYPE_Economic = 4,
    TECH_TYPE_Infrastructure = 5,
    TECH_TYPE_Militaryscience = 6,
}
