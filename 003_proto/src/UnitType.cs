/// <summary>
/// City bonus attributes CityBuffAttribute.UpdataValue stores; each is the ATTR_MSG_TYPE code that
/// NetUsefulTool's attribute switch passes on to it (200 to 213, 542 and 575).
/// </summary>
public enum UnitType
{
    /// <summary>
    /// Each member takes its value from an ATTR_MSG_TYPE constant instead of a number written here,
    /// so a code read off the attribute switch lines up with the member of the same value without
    /// any lookup table.
    /// </summary>
    SoldierTrainSpeed = ATTR_MSG_TYPE.ATTR_TYPE_ARMY_SCALE_ADDED,
    BuildTrapSpeed = ATTR_MSG_TYPE.ATTR_TYPE_TRAP_SCALE_ADDED,
    SpecialSuccessRate = ATTR_MSG_TYPE.ATTR_TYPE_Special_Success_Ratio,
    MonsterEnengyDown = ATTR_MSG_TYPE.ATTR_TYPE_Monster_Energy_Down,
    WeightAdded = ATTR_MSG_TYPE.ATTR_TYPE_TROOP_WERIGHT_ADDED,
    /// <summary>
    /// The two INCOME members below pair with the two ADDED members above, so soldiers and traps
    /// each have two speed entries stored under separate codes.
    /// </summary>
    SolidarySoldierSpeed = ATTR_MSG_TYPE.ATTR_TYPE_ARMY_SCALE_INCOME,
    SolidarityTrapSpeed = ATTR_MSG_TYPE.ATTR_TYPE_TRAP_SCALE_INCOME,
    HeroEnengyDown = ATTR_MSG_TYPE.ATTR_TYPE_Hero_Energy_Down,
    TribeEnengyDown = ATTR_MSG_TYPE.ATTR_TYPE_Tribe_Energy_Down,
    HireTribeCostLower = ATTR_MSG_TYPE.ATTR_TYPE_Hire_Tribe_Cost_Down,
    RelicEffectAdd = ATTR_MSG_TYPE.ATTR_TYPE_Relic_Attr_Increase,
    RelicGoldEffectAdd = ATTR_MSG_TYPE.ATTR_TYPE_Relic_Attr_Gold_Increase,
    RelicResourceEffectAdd = ATTR_MSG_TYPE.ATTR_TYPE_Relic_Attr_People_Increase,
    SolidarySoldierLower = ATTR_MSG_TYPE.ATTR_TYPE_Train_Army_Cost_Increase,
    SoldierTrapWeightAdd = ATTR_MSG_TYPE.ATTR_TYPE_Make_Trap_Cost_Increase,
}
