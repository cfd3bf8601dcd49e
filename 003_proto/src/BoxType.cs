/// <summary>
/// 礼包分类
/// </summary>
public enum BoxType
{
    /// <summary>
    /// All is 0 and sits apart from the single box kinds, which start at 1.
    /// </summary>
    All = 0,
    /// <summary>
    /// 礼包1
    /// </summary>
    One = 1,
    /// <summary>
    /// 礼包2
    /// </summary>
    Two = 2,
    /// <summary>
    /// 礼包3
    /// </summary>
    Three = 3,
    /// <summary>
    /// 金龙礼包
    /// </summary>
    DragonGold = 4,
    /// <summary>
    /// 魔力龙礼包
    /// </summary>
    DragonMagic = 5,
    /// <summary>
    /// 上线礼包
    /// </summary>
    OnLine = 6,
};
