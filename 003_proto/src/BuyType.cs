/// <summary>
/// 购买类型
/// </summary>
public enum BuyType
{
    /// <summary>
    /// 道具商店
    /// </summary>
    ItemShop = 0,

    /// <summary>
    /// 节点中打开商店
    /// </summary>
    NodeShop = 1,
    /// <summary>
    /// 物品列表
    /// </summary>
    ResourceList = 2,

    /// <summary>
    /// 加速需要钻石
    /// </summary>
    SpeedUp = 3,



    
};
