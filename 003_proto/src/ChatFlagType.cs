public enum ChatFlagType
{
    /// <summary>
    /// None is 4, not 0, so default(ChatFlagType) matches no named flag.
    /// </summary>
    None = 4,
	SharePosition = 1,
	WarCommunique = 2,  //战据
	Copy = 3,
    ShareAlliance = 5,//分享联盟
    ShareMass = 6,  //分享集合
    ChatFirstAttackMonster = 7,//第一个击杀野蛮
    ChatLastAttackMonster = 8,//最近击杀野蛮
    WorldBossPos = 9, //世界Boss分享
    JoinAlliance = 10,//加入联盟
    ExitAlliance = 11,//退出联盟
    /// <summary>
    /// Alliance join, exit and kick take 10 to 12.
    /// </summary>
    KickAlliance = 12,//踢出联盟
}
