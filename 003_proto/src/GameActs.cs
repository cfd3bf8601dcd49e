/// <summary>
/// 游戏活动子分类
/// </summary>
public enum GameActSubType
{
    /// <summary>
    /// The hundreds digit matches a GameActType value for the first five groups, for example 201 to
    /// 216 sit under WonderFul = 2.
    /// </summary>
    Level = 101,       //等级礼包
    SevenDay = 102,        //七日狂欢
    AccumulativeRecharge = 201,            //累计充值
    AccumulativeCost = 202,             //累计消费
    EveryDaySingleRecharge = 203,            //每日累计充值
    AttackMonster = 204,       //屠杀野蛮人
    SpendEnergy = 205,      //消耗体力
    ReleaseMagic = 206,        //释放魔法
    SpendMagicPower = 207,         //魔力
    TrainBBArmy = 208,      //训练步兵
    TrainTrap = 209,        //训练陷阱
    TrainGBArmy = 210,      //训练弓兵
    TrainQBArmy = 211,          //训练骑兵
    GatherWood = 212,       //采集木材
    GatherStone = 213,      //采集石头
    GatherIron = 214,       //采集铁矿
    GatherSilver = 215,         //采集银矿
    GatherFood = 216,           //农场采集
    /// <summary>
    /// Each group starts at a new hundred, so a new subtype should take the next free number in its
    /// own hundred.
    /// </summary>
    LimitAct = 301,            //限时活动
    GrowthFund = 401,          //成长基金
    LiveNessAct = 501,     //活跃活动
    /// <summary>
    /// The 600 range holds sign-in, login, offer, card, code and ranking acts.
    /// </summary>
    Sign = 601,     //签到活动
    AccumulativeLogin = 602,         //累计登录
    EveryLogin = 603,               //每日登录
    Favourable = 604,               //即时优惠
    MonthCard = 605,                //每月卡
    CdKey = 606,                    //礼包码活动
    Activity_Ranking = 607,         //活动排行榜活动
    Alliance_Rank = 608,            //联盟排行榜
};

/// <summary>
/// 游戏活动分类
/// </summary>
public enum GameActType
{
    /// <summary>
    /// Starts at 1; 0 is not a named act type.
    /// </summary>
    NewServer = 1,      //新服礼包
    WonderFul = 2,      //精彩活动
    Limit = 3,           //限时活动
    GrowthFund = 4,     //成长基金
    LiveNess = 5,  //活跃活动
    GiftShop = 6,       //礼包商城
    FbInvite = 7,      //面包邀请
    FbFollow = 8,       //facebook关注
    Ask = 9,            //问卷调查
}
