public enum FilterType : uint
{
	/// <summary>
	/// Backed by uint; Chat is 0 and the rest count up to CreateName at 3.
	/// </summary>
	Chat = 0,		//聊天敏感词
	CreateRole,		//创角敏感词
	Email,			//邮件敏感词
	CreateName,			//创角物品名字敏感词
}
