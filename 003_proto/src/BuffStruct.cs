/// <summary>
/// buff类型
///  0 : 城市
///  1 : 魔法
///  2 : 所有
/// </summary>
public enum BuffType
{
	/// <summary>
	/// Only None is set by hand; CityBuff is then 0, MagicBuff 1 and All 2, which matches the
	/// summary above.
	/// </summary>
	None =-1,
    CityBuff,
    MagicBuff,
    All,
}
public struct BuffStruct
{
	public string BuffName;
	public int Value;
	/// <summary>
	/// An int used as a flag: 0 means exact and 1 means fuzzy.
	/// </summary>
	public int isValueFuzzy;//0不模糊，1模糊
};
