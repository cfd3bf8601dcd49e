/// <summary>
/// State of a city technology (CityTechInfo.ReseState): 0 while its next level is being
/// researched, 1 once that level is done (as UIMainMenu sets it when a research bar finishes).
/// </summary>
public enum ResearchState
{
    RESEARCH_FINISH = 1,
}
