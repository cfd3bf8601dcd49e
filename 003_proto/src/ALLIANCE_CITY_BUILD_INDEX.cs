/// <summary>
/// Alliance castle building types, the keys of League_Castle_Info.Build_Dic (UIAllianceBuildMgr pairs 5 with union_build_shop).
/// </summary>
public enum ALLIANCE_CITY_BUILD_INDEX
{
    UNION_SHOP = 5,
}
