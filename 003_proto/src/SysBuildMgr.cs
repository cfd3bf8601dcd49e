/// <summary>
/// Ids of the city's system buildings, which stand on fixed plots and are not built by the player;
/// a plot script describes its building with a CityBuildInfo of this id (the secret store's is 111,
/// SelectLand2), so the casino's is the next one.
/// </summary>
public static class SysBuildMgr
{
    public enum MainTypeId
    {
        CasinoId = 112,
    }
}
