/// <summary>
/// Monster levels a map search asks for (the level of c2s_Get_TarPoint_Request).
/// </summary>
public enum MonsterLevel
{
    _1 = 1,
}
