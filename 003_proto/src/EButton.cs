public enum EButton
{
	/// <summary>
	/// Values have gaps; 1 and 3 are not named.
	/// </summary>
	BtnAlliance = 2,		// 联盟按钮
	BtnMail = 4,		// 邮件界面
	BtnMore = 5,		// 更多界面
    BtnBag  = 6,        //背包界面
}
