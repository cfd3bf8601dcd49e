public enum BarracksLogType
{
    /// <summary>
    /// Starts at 1, so 0 is not a named value.
    /// </summary>
    Donate=1, //捐兵牌
    Hire=2, //雇佣士兵
    War=3, //战争伤亡
    Create=4,//创建兵牌
}
