/// <summary>
/// Scene-object ids (SceneObjManager keys) of the three trade ships ShipTradeMgr places at
/// Chuan/Chuan_01..03; clear of the other city objects' ids (eggs 1-10, patrols from 200, the army
/// 301, alliance heroes 400 + AllHeroPos).
/// </summary>
public enum SceneObjType
{
    SHIP_OBJ1 = 101,
    SHIP_OBJ2 = 102,
    SHIP_OBJ3 = 103,
}

/// <summary>
/// The two alliance-hero spots in the city (HeroAvatar_1 and HeroAvatar_6); CityAllianceHeroMgr
/// keys their scene objects 400 + the spot.
/// </summary>
public enum AllHeroPos
{
    POS_ONE = 1,
    POS_TWO = 2,
}
