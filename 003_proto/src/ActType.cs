public enum ActType
{
	/// <summary>
	/// Values are set explicitly, so changing one changes what is stored.
	/// </summary>
	Act = 0,//活动中心设置
	Benefit = 1,//特惠
	Fb= 2,//脸书
}
public enum AllianceNewListType
{
	Join = 0,
	Invite = 1,

};

/// <summary>
/// Normal is 0, so it is also default(AllianceTechType).
/// </summary>
public enum AllianceTechType
{
	Normal = 0,	//普通科技
	Target = 1,	//目标科技
	System = 2,	//系统科技
};
