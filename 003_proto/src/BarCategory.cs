/// <summary>
/// 底部，顶部条分类
/// </summary>
public enum BarCategory
{
    /// <summary>
    /// Unknown is 0, so an unset BarCategory reads as Unknown.
    /// </summary>
    Unknown = 0,    // 未知
    CityGrowth = 1, // 城市，规模,
    March = 2,      // 行军
    Magic = 3,      // 魔力
    Hero = 4,       // 英雄
    Task = 5,       // 任务
    Equip = 6,      // 装备
    DragonGift = 7,  // 金龙礼包
    AllianceAffairs = 8, // 联盟事务
    Relic = 9, // 遗物
}
