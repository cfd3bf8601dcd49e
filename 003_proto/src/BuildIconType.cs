/// <summary>
/// 建筑升级图标显示
/// </summary>
public enum BuildIconType
{
    /// <summary>
    /// None is 0 and is the default, so nothing is shown unless a value is set.
    /// </summary>
    None,           //不显示
    Free,           //加速免费
    Help,           //协助
    GetArmy,        //获取部队状态
}
