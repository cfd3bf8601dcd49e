/// <summary>
/// Maps city building types to fixed integer land ids. IsDestroyBuildType returns false for exactly
/// six types (wall, watchtower, sign, workshop, core, magic) and true for every other type.
/// GetSpecialLandId maps those same six types to the constants: watchtower gives Defense (17),
/// magic gives Tower (13), and any other type gives 0. The int overload reads the "buildingtype"
/// column of "city_building" for the id, parses it with int.Parse and casts it to BuildingType, so
/// a non-numeric value throws.
/// </summary>
public static class SpecialLandId
{
    public const int Sign = 15;
    public const int Wall = 30;
    public const int Tower = 13;
    public const int Core = 1;
    public const int SpecialBuild = 14;
    public const int Defense = 17;
    public const int Workshop = 72;

    public static bool IsDestroyBuildType(BuildingType bType)
    {
        switch (bType)
        {
            case BuildingType.btype_wall:
            case BuildingType.btype_watchtower:
            case BuildingType.btype_sign:
            case BuildingType.btype_workshop:
            case BuildingType.btype_core:
            case BuildingType.btype_magic:
                return false;
            default:
                return true;
        }
    }

    public static int GetSpecialLandId(BuildingType btype)
    {
        switch (btype)
        {
            case BuildingType.btype_workshop:
                return Workshop;
            case BuildingType.btype_sign:
                return Sign;
            case BuildingType.btype_watchtower:
                return Defense;
            case BuildingType.btype_wall:
                return Wall;
            case BuildingType.btype_core:
                return Core;
            case BuildingType.btype_magic:
                return Tower;
        }
        return 0;
    }

    public static int GetSpecialLandId(int buildId)
    {
        var bType = (BuildingType) int.Parse(ConfigMgr.Instance.getValue(buildId, "buildingtype", "city_building"));
        return GetSpecialLandId(bType);
    }
}
