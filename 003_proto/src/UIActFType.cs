/// <summary>
/// Floating-text kinds (UIFxInfo.fxType) of a building's gains: 1 population, 2 power (UIMgr
/// shows them as build_info_8 / build_info_9, UIMainMenu flies them to its population / power
/// counters).
/// </summary>
public static class UIActFType
{
    public const int ResInfo = 1;
    public const int PowerInfo = 2;
}
