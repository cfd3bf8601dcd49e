/// <summary>
/// Four filter values numbered from zero: Equip, Material, Gem, then None last at 3.
/// </summary>
public enum ForgeHourseFilterType
{
    Equip,
    Material,
    Gem,
    None,
};
