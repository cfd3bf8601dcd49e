/// <summary>
/// Int flags of map and march messages (have_six_level_relic, Get_relic_type, cap_hero):
/// 0 no, 1 yes.
/// </summary>
public enum EBool
{
    EBOOL_FALSE = 0,
    EBOOL_TRUE = 1,
}
